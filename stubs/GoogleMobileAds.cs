// Stand-in for the Google Mobile Ads SDK: no ad network is reached. LoadAd marks a rewarded video
// loaded; Show plays it at once and grants its reward; then none is loaded until the next LoadAd.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
	public class Reward : EventArgs { }

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (loaded) {
				loaded = false;
				OnAdOpening?.Invoke(this, EventArgs.Empty);
				OnAdStarted?.Invoke(this, EventArgs.Empty);
				OnAdRewarded?.Invoke(this, new Reward());
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
