// Stand-in for the Google Mobile Ads SDK's interstitial ad, an ad service that can't be had here:
// what the ad does is reported through the Report methods, which a host or test calls. No ad is
// shown.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class InterstitialAd
	{
		bool destroyed;

		public InterstitialAd(string adUnitId)
		{
		}

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public void Destroy()
		{
			destroyed = true;
		}

		public void ReportLoaded()
		{
			Raise(AdLoaded, EventArgs.Empty);
		}

		public void ReportFailedToLoad(string message)
		{
			Raise(AdFailedToLoad, new AdFailedToLoadEventArgs { Message = message });
		}

		public void ReportOpened()
		{
			Raise(AdOpened, EventArgs.Empty);
		}

		public void ReportClosing()
		{
			Raise(AdClosing, EventArgs.Empty);
		}

		public void ReportClosed()
		{
			Raise(AdClosed, EventArgs.Empty);
		}

		public void ReportLeftApplication()
		{
			Raise(AdLeftApplication, EventArgs.Empty);
		}

		// A destroyed ad reports nothing.
		void Raise<T>(EventHandler<T> handler, T args)
		{
			if (!destroyed && handler != null)
			{
				handler(this, args);
			}
		}
	}
}
