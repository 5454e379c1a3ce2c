/*
 * Takes a GameObject off the ad plugin's list of status observers once on entering the state, then
 * finishes immediately.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	[Tooltip("広告表示の状態通知イベントを受け取るオブジェクトの解除")]
	public class removeObserver : FsmStateAction
	{
		[RequiredField]
		public FsmGameObject observerGameObject;

		public override void Reset()
		{
			observerGameObject = null;
		}
		
		public override void OnEnter()
		{
			// Passes the object's name, the same as addObserver.
			IMobileSdkAdsUnityPlugin.removeObserver(observerGameObject.Value.name);
			
			Finish();
		}
	}
}
