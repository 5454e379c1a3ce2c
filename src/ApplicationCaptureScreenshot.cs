/*
 * A PlayMaker action that asks Unity to save a screenshot under the path in fileName as soon as
 * its state is entered.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Application)]
    [Tooltip("Use screenshot.")]
    public class ApplicationCaptureScreenshot : FsmStateAction
    {
        [RequiredField]
        public FsmString fileName;

        //--------------------------------------------------------------

        public override void Reset()
        {
            fileName = null;
        }

        public override void OnEnter()
        {
            Application.CaptureScreenshot(fileName.Value);

            // Finish is called in the same frame as the request, without waiting for the image
            // file to appear.
            Finish();
        }
    }
}
