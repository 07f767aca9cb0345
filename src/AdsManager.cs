using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad switchboard: each screen asks it for an ad, and it hands the request on to the ad
/// networks.
/// </summary>
public class AdsManager {

	public static AdsManager Instance = new AdsManager();

	public void HideBannner () {
		Advertisement.Banner.Hide();
	}

	public void ShowUnityaddAndHeyzapp () {
		Advertisement.Show("unityads");
		Advertisement.Show("heyzap");
	}

	public void ShowUnityaddAndAdmob () {
		Advertisement.Show("unityads");
		Advertisement.Show("admob");
	}

	public void ShowHeyzapp () {
		Advertisement.Show("heyzap");
	}

	public void ShowInterstitial () {
		Advertisement.Show("interstitial");
	}

	public void ShowStartApp () {
		Advertisement.Show("startapp");
	}
}
