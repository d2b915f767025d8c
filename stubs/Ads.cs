// Stand-ins for Unity Ads (UnityEngine.Advertisements) and Google Mobile Ads (GoogleMobileAds.Api).
// No ad network here: Google's ads are created and requested but never load; no Unity ad is ready and
// Show reports Failed, unless a test sets Advertisement.ReadyWith (the host never does).
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public enum DebugLevel { None, Error, Warning, Info, Debug }
		public static DebugLevel debugLevel { get; set; }

		// The one stand-in value: set, every placement is ready and Show ends with this result.
		public static ShowResult? ReadyWith;

		public static bool IsReady(string placementId = null) => ReadyWith != null;

		public static void Show(string placementId, ShowOptions options) =>
			options.resultCallback?.Invoke(ReadyWith ?? ShowResult.Failed);
	}
}

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }
	public class Reward : EventArgs { }

	public class InterstitialAd {
		public InterstitialAd(string adUnitId) { }
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public void LoadAd(AdRequest request) { }
		public bool IsLoaded() => false;
		public void Show() { }
	}

	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { }
		public bool IsLoaded() => false;
		public void Show() { }
	}
}
