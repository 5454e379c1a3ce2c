#if UNITY_IOS
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions	
{
	//---------------------------------------------------------------------
	//
	//	Destroy
	//
	//---------------------------------------------------------------------
	
	[Tooltip("AdMob interstitial destory of final step.")]
	public class FinalStepInterstitialDestroy : InterstitialAction
	{		
		public override void OnEnter()
		{
			Interstitial.Destroy();
			
			Finish();
		}
	}
}
#endif
