#if UNITY_IOS
using System;
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions	
{
	//---------------------------------------------------------------------
	//
	//	Interstitial Events
	//
	//---------------------------------------------------------------------
	
	[Tooltip("AdMob interstitial Events.")]
	public class Step6thInterstitialEvent : InterstitialAction
	{
		[Tooltip("アドが既に表示されていないが読み込みされている")]
		public FsmEvent adLoaded;
		[Tooltip("アドの読み込みに失敗している")]
		public FsmEvent adFailedToLoad;
		[Tooltip("アドを開いている")]
		public FsmEvent adOpened;
		[Tooltip("アドをタッチしなかった(閉じる/ホームボタン/バックボタンを押した)")]
		public FsmEvent adClosing;
		[Tooltip("アドが閉じられている")]
		public FsmEvent adClosed;
		[Tooltip("アドをタッチした(アプリから離れた)")]
		public FsmEvent adLeftApplication;
		
		public override void Reset()
		{
			adLoaded = null;
			adFailedToLoad = null;
			adOpened = null;
			adClosing = null;
			adClosed = null;
			adLeftApplication = null;
		}
		
		public override void OnEnter()
		{
			// Removed first, so entering the state again does not add them twice.
			Interstitial.AdLeftApplication -= HandleAdLeftApplication;
			Interstitial.AdClosing -= HandleAdClosing;
			Interstitial.AdOpened -= HandleAdOpened;
			Interstitial.AdClosed -= HandleAdClosed;
			Interstitial.AdLoaded -= HandleAdLoaded;
			Interstitial.AdFailedToLoad -= HandleAdFailedToLoad;
			Interstitial.AdLeftApplication += HandleAdLeftApplication;
			Interstitial.AdClosing += HandleAdClosing;
			Interstitial.AdOpened += HandleAdOpened;
			Interstitial.AdClosed += HandleAdClosed;
			Interstitial.AdLoaded += HandleAdLoaded;
			Interstitial.AdFailedToLoad += HandleAdFailedToLoad;
			
			Finish();
		}
		
		public void HandleAdLoaded(object sender, EventArgs args)
		{
			Log("Interstitial Loaded event received.");
			Fsm.Event(adLoaded);
		}

		public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			Log("Interstitial Failed to load: " + args.Message);
			Fsm.Event(adFailedToLoad);
		}

		public void HandleAdOpened(object sender, EventArgs args)
		{
			Log("Interstitial Opened event received.");
			Fsm.Event(adOpened);
		}

		public void HandleAdClosing(object sender, EventArgs args)
		{
			Log("Interstitial Closing event received.");
			Fsm.Event(adClosing);
		}

		public void HandleAdClosed(object sender, EventArgs args)
		{
			Log("Interstitial Closed event received.");
			Fsm.Event(adClosed);
		}

		public void HandleAdLeftApplication(object sender, EventArgs args)
		{
			Log("Interstitial LeftApplication event received.");
			Fsm.Event(adLeftApplication);
		}
	}
}
#endif
