/*
 * Registers a full-screen ad spot with the ad plugin from three string variables (publisher, media
 * and spot IDs) and finishes in the same step.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class registerFullScreen : FsmStateAction
	{
		[RequiredField]
		public FsmString publisheId;
		[RequiredField]
		public FsmString mediaId;
		[RequiredField]
		public FsmString spotId;

		public override void Reset()
		{
			publisheId = null;
			mediaId = null;
			spotId = null;
		}
		
		public override void OnEnter()
		{
			IMobileSdkAdsUnityPlugin.registerFullScreen(publisheId.Value, mediaId.Value, spotId.Value);
			
			Finish();
		}
	}
}
