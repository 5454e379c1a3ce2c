/*
 * Asks the ad plugin to show the ad for one spot ID, then finishes in the same step.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class showFullScreen : FsmStateAction
	{
		[RequiredField]
		public FsmString spotId;

		public override void Reset()
		{
			spotId = null;
		}
		
		public override void OnEnter()
		{
			IMobileSdkAdsUnityPlugin.show(spotId.Value);
			
			Finish();
		}
	}
}
