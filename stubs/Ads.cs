// Stand-ins for the two ad SDKs, Unity Ads (UnityEngine.Advertisements) and Google Mobile Ads
// (GoogleMobileAds.Api). There is no ad network here and no ad is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Stand-in only: no placement is ready unless a test's own call adds it here.</summary>
		public static readonly HashSet<string> readyPlacements = new HashSet<string>();

		public static bool IsReady(string placementId = "video") => readyPlacements.Contains(placementId);

		/// <summary>A ready video plays to the end and reports Finished; one that is not ready reports Failed.</summary>
		public static void Show(string placementId = "video", ShowOptions showOptions = null)
		{
			showOptions?.resultCallback?.Invoke(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class Reward : EventArgs
	{
	}

	/// <summary>A requested ad loads at once as a blank one when an ad unit is named, and is used up when shown.</summary>
	public class InterstitialAd
	{
		/// <summary>Stand-in only: how many interstitials have been shown.</summary>
		public static int shown;

		private readonly string adUnitId;

		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(adUnitId);

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				shown++;
			}
		}
	}

	/// <summary>Showing a loaded video raises OnAdRewarded, as a video watched to the end would.</summary>
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		private bool loaded;

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) => loaded = !string.IsNullOrEmpty(adUnitId);

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				OnAdRewarded?.Invoke(this, new Reward());
			}
		}
	}
}
