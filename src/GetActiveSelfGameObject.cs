/*
 * Copies a GameObject's own active flag into a bool variable, once on entry or every frame while
 * the state runs; activeSelf ignores whether parent objects are active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.GameObject)]
    [Tooltip("Get GameObject.activeself")]
    public class GetActiveSelfGameObject : FsmStateAction
    {
        [RequiredField]
		[Tooltip("Set gameobject get gameobject.activeself.")]
        public FsmOwnerDefault gameObject;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("Store to bool from gameObject of activeself.")]
		public FsmBool storeActiveSelf;

		[Tooltip("Repeat this action every frame.")]
		public bool everyFrame;

	    public override void Reset()
        {
            gameObject = null;
            storeActiveSelf = null;
            everyFrame = false;
        }

        // Code that runs on entering the state.
        public override void OnEnter()
        {
            DoGetActiveSelf();

            // With everyFrame set, the action stays running so that OnUpdate keeps the bool
            // current.
            if (!everyFrame)
            {
                Finish();
            }
        }

        // Code that runs every frame.
        public override void OnUpdate()
        {
            DoGetActiveSelf();
        }

        void DoGetActiveSelf()
        {
            // Resolves the owner-default setting to either the FSM's own GameObject or the one
            // specified.
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go == null)
            {
                // When no target resolves, the stored bool keeps whatever value it had, and
                // nothing is logged.
                return;
            }
            storeActiveSelf.Value = go.activeSelf;
        }
    }
}
