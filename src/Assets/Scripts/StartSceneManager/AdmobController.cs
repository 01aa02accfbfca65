/*
 * Keeps itself alive across scene loads and, on request, loads a bottom banner ad through the
 * Google Mobile Ads plugin.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this.gameObject);
	}
	
	public void RequestBanner () {
		string iOSId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		BannerView banner = new BannerView (iOSId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder ().Build ();
		banner.LoadAd (request);
	}
}
