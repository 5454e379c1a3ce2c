/*
 * Checks Unity's reported internet reachability and sends one of three events: no connection, a
 * carrier data network, or a local area network. It does this once, or every frame while the state
 * runs.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Application)]
    public class InternetReachability : FsmStateAction
    {
        public FsmEvent offline;
        public FsmEvent online;
        public FsmEvent onlineWifi;

	    [Tooltip("Repeat every frame while the state is active.")]
        public bool everyFrame;

        public override void Reset()
        {
            offline = null;
			online = null;
			onlineWifi = null;
            everyFrame = false;
        }

        // Code that runs on entering the state.
        public override void OnEnter()
        {
            Do();

            // With everyFrame set, the matching event is sent again each frame until an event
            // moves the FSM out of this state.
            if (!everyFrame)
            {
                Finish();
            }
        }

        // Code that runs every frame.
        public override void OnUpdate()
        {
            Do();
        }

        private void Do()
        {
			// Reachability describes the kind of connection available, not whether a request will
			// succeed, and each branch reads the property again rather than reusing the first
			// reading.
			if(Application.internetReachability == NetworkReachability.NotReachable) {
				Fsm.Event(offline);
			}
			else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
				Fsm.Event(online);
			}
			else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				Fsm.Event(onlineWifi);
			}
		}
	}
}
