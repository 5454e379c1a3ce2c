#if UNITY_IOS
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	//---------------------------------------------------------------------
	//
	//	Base of the interstitial actions
	//
	//---------------------------------------------------------------------

	// The interstitial actions share one ad, which the game creates and loads before them.
	public abstract class InterstitialAction : FsmStateAction
	{
		public static InterstitialAd Interstitial { get; set; }
	}
}
#endif
