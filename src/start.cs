/*
 * Passes one spot ID to the ad plugin's start call on entering the state, then finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class start : FsmStateAction
	{
		[RequiredField]
		public FsmString spotId;

		public override void Reset()
		{
			spotId = null;
		}
		
		public override void OnEnter()
		{
			IMobileSdkAdsUnityPlugin.start(spotId.Value);
			
			Finish();
		}
	}
}
