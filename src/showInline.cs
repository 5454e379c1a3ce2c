/*
 * Shows the inline ad for one spot ID through the plugin with CENTER alignment and TOP vertical
 * alignment, then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Ads iMobile")]
	public class showInline : FsmStateAction
	{
		[RequiredField]
		public FsmString spotId;

		public override void Reset()
		{
			spotId = null;
		}
		
		public override void OnEnter()
		{
			IMobileSdkAdsUnityPlugin.show(spotId.Value, IMobileSdkAdsUnityPlugin.AdType.INLINE , IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.TOP);
			
			Finish();
		}
	}
}
