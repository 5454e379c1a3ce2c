/*
 * Hands the url text to Unity's Application.OpenURL when the state is entered and finishes in that
 * same frame, without waiting on what the platform does with it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Application)]
    [Tooltip("Open URL.")]
    public class ApplicationOpenURL : FsmStateAction
    {
        [RequiredField]
        public FsmString url;

        //--------------------------------------------------------------

        public override void Reset()
        {
            url = null;
        }

        public override void OnEnter()
        {
            Application.OpenURL(url.Value);

            Finish();
        }
    }
}
