namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class addObserver : FsmStateAction
	{
		[Tooltip("広告表示の状態通知イベントを受け取るオブジェクトの登録")]
		public FsmGameObject observerGameObject;

		public override void Reset()
		{
			observerGameObject = null;
		}
		
		public override void OnEnter()
		{
			// Only the GameObject variable is checked for null; the name passed on is the
			// object's, which the plugin finds it by.
			if(observerGameObject.Value != null)
			IMobileSdkAdsUnityPlugin.addObserver(observerGameObject.Value.name);
			
			Finish();
		}
	}
}
