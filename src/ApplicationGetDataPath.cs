/*
 * Builds a path under Unity's persistent data folder and stores it in storePath: the folder itself
 * when no fileName variable is set, otherwise the folder, a slash and the file name.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Application)]
    [Tooltip("Get application persistent data path.")]
    public class ApplicationGetDataPath : FsmStateAction
    {
        public FsmString fileName;

        [RequiredField]
        public FsmString storePath;

        //--------------------------------------------------------------

        public override void Reset()
        {
            fileName = null;
            storePath = null;
        }

        public override void OnEnter()
        {
            // The check is on the FsmString reference, not its text, so an assigned but empty
            // fileName still gives the folder followed by a trailing slash.
            if (null == fileName)
            {
                storePath.Value = Application.persistentDataPath;
            }
            else
            {
                storePath.Value = Application.persistentDataPath + "/" + fileName.Value;
            }

            Finish();
        }
    }
}
