using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the banner, interstitial and video ads. Kept across scenes; once the no-ads purchase has set
/// ShowAds above 0, as AdsPurchased reads it, no ad shows.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	bool AdsRemoved () {
		return PlayerPrefs.GetInt ("ShowAds") > 0;
	}

	public void ShowBanner () {
		if (!AdsRemoved ()) {
			Advertisement.Banner.Show ("banner");
		}
	}

	public void HideBanner () {
		Advertisement.Banner.Hide ();
	}

	public void ShowAd () {
		if (!AdsRemoved ()) {
			Advertisement.Show ("interstitial");
		}
	}

	public void ShowUnityAd () {
		if (!AdsRemoved ()) {
			Advertisement.Show ("video");
		}
	}
}
