using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The interstitial ads of a scene, kept loaded so that one is ready to show. One stands in each
/// scene, and the other scripts reach it through Instance.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
	public static GoogleMobileAdsScript Instance;

	public string interstitialAdID;

	private InterstitialAd interstitial;

	private void Awake()
	{
		GoogleMobileAdsScript.Instance = this;
	}

	private void Start()
	{
		// Each scene has its own helper, so it loads the scene's first interstitial itself.
		this.RequestInterstitial();
	}

	public void RequestInterstitial()
	{
		this.interstitial = new InterstitialAd(this.interstitialAdID);
		this.interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if (this.interstitial != null && this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
	}
}
