/*
 * Drives the i-mobile, sharing and interstitial actions against the stubs and checks what reaches
 * a PlayMaker FSM. The i-mobile actions go through the plugin stub, which reports by SendMessage
 * to an iMobileObserver; the observer writes the FSM's bool variables and sends its events. Scene
 * builds that FSM and the observer wired to it. The interstitial test raises each of the stub ad's
 * reports by hand. The plugin stub's spot and observer lists are static, so they outlive each
 * test.
 */
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class AdsTests
{
	// A game object whose FSM "Ads" hears an iMobileObserver, as the scene sets them up.
	static PlayMakerFSM Scene(string observerName, out iMobileObserver observer)
	{
		GameObject game = new GameObject("game");
		PlayMakerFSM fsm = game.AddComponent<PlayMakerFSM>();
		fsm.FsmName = "Ads";
		fsm.FsmVariables.BoolVariables = new[] { new FsmBool { Name = "ready" }, new FsmBool { Name = "clicked" }, new FsmBool { Name = "closed" } };
		GameObject observerObject = new GameObject(observerName);
		observer = observerObject.AddComponent<iMobileObserver>();
		observer.fsmObj = game;
		observer.fsmName = "Ads";
		observer.variablesReadyFailName = "ready";
		observer.variablesClickName = "clicked";
		observer.variablesCLoseName = "closed";
		observer.readyFailEevent = "readyOrFailed";
		observer.showEevent = "shown";
		observer.spotDidReady = observer.spotDidFail = observer.spotDidShow = true;
		// The stub's AddComponent calls only Awake, so Start is sent by hand.
		observerObject.SendMessage("Start");
		return fsm;
	}

	[Fact]
	public void IMobileRegisterStartAndShowReachTheObserversFsm()
	{
		iMobileObserver observer;
		PlayMakerFSM fsm = Scene("observer1", out observer);
		Host.Run(new registerFullScreen { publisheId = "pub", mediaId = "media", spotId = "spot1" });
		Host.Run(new start { spotId = "spot1" });
		Assert.True(fsm.FsmVariables.GetFsmBool("ready").Value);
		Host.Run(new showFullScreen { spotId = "spot1" });
		Assert.Equal(new[] { "readyOrFailed", "shown" }, fsm.Fsm.SentEvents);
		// An unregistered spot makes the plugin stub report imobileSdkAdsSpotDidFail, which turns
		// the ready variable false.
		Host.Run(new start { spotId = "unregistered" });
		Assert.False(fsm.FsmVariables.GetFsmBool("ready").Value);
		Host.Run(new registerInline { publisheId = "pub", mediaId = "media", spotId = "spot2" });
		// The four-argument show in the plugin stub logs the ad type and both positions; INLINE,
		// CENTER and TOP are the only members of its enums.
		Assert.Contains("spot2: INLINE CENTER TOP", Host.Output(() => Host.Run(new showInline { spotId = "spot2" })));
	}

	[Fact]
	public void IMobileObserverIsRemovedAddedAndHearsClicksAndClosesByItsFlags()
	{
		iMobileObserver observer;
		PlayMakerFSM fsm = Scene("observer2", out observer);
		FsmGameObject observerObject = new FsmGameObject { Name = "observerVariable", Value = observer.gameObject };
		Host.Run(new registerFullScreen { publisheId = "pub", mediaId = "media", spotId = "spot3" });
		// With the observer removed, spot3's ready report reaches nobody, so the FSM records no
		// event.
		Host.Run(new removeObserver { observerGameObject = observerObject });
		Host.Run(new start { spotId = "spot3" });
		Assert.Empty(fsm.Fsm.SentEvents);
		Host.Run(new addObserver { observerGameObject = observerObject });
		Host.Run(new start { spotId = "spot3" });
		Assert.Equal(new[] { "readyOrFailed" }, fsm.Fsm.SentEvents);
		// The plugin stub never reports clicks or closes, so these messages go straight to the
		// observer's object; while spotDidClick and spotDidClose are false, they leave both
		// variables false.
		observer.gameObject.SendMessage("imobileSdkAdsSpotDidClick", "spot3");
		observer.gameObject.SendMessage("imobileSdkAdsSpotDidClose", "spot3");
		Assert.False(fsm.FsmVariables.GetFsmBool("clicked").Value || fsm.FsmVariables.GetFsmBool("closed").Value);
		observer.spotDidClick = observer.spotDidClose = true;
		observer.gameObject.SendMessage("imobileSdkAdsSpotDidClick", "spot3");
		observer.gameObject.SendMessage("imobileSdkAdsSpotDidClose", "spot3");
		Assert.True(fsm.FsmVariables.GetFsmBool("clicked").Value && fsm.FsmVariables.GetFsmBool("closed").Value);
	}

	[Fact]
	public void SocialConnectorShareSharesTextUrlAndImage()
	{
		string output = Host.Output(() => Host.Run(new SocialConnectorShare { text = "My score", url = "https://example.com", imagePath = "/tmp/shot.png" }));
		// The SocialConnector stub logs its three arguments joined by single spaces.
		Assert.Contains("My score https://example.com /tmp/shot.png", output);
	}

	[Fact]
	public void InterstitialEventsReachTheFsmUntilTheAdIsDestroyed()
	{
		InterstitialAd ad = new InterstitialAd("unit");
		InterstitialAction.Interstitial = ad;
		Step6thInterstitialEvent events = new Step6thInterstitialEvent { adLoaded = Host.E("loaded"), adFailedToLoad = Host.E("failed"), adOpened = Host.E("opened"), adClosing = Host.E("closing"), adClosed = Host.E("closed"), adLeftApplication = Host.E("left") };
		Fsm fsm = Host.Run(events);
		// Entering the state again hears each report once.
		Host.Run(events, fsm);
		ad.ReportLoaded();
		ad.ReportFailedToLoad("no fill");
		ad.ReportOpened();
		ad.ReportClosing();
		ad.ReportClosed();
		ad.ReportLeftApplication();
		Assert.Equal(new[] { "loaded", "failed", "opened", "closing", "closed", "left" }, fsm.SentEvents);
		Host.Run(new FinalStepInterstitialDestroy());
		// The count staying at six shows that this report goes unheard after the destroy step.
		ad.ReportLoaded();
		Assert.Equal(6, fsm.SentEvents.Count);
	}
}
