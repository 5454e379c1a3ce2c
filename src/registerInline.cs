/*
 * Hands the publisher, media and spot ID strings to the plugin's inline registration call once on
 * entering the state, then finishes in the same step.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class registerInline : FsmStateAction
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
			IMobileSdkAdsUnityPlugin.registerInline(publisheId.Value, mediaId.Value, spotId.Value);
			
			Finish();
		}
	}
}
