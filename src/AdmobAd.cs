/*
 * Requests a bottom banner ad when the scene starts and, while debug is set, draws a top-left
 * label with the sender and event-argument text taken from the ad-loaded event.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdmobAd : MonoBehaviour {
	public GUIStyle style;
	bool debug = true;
	string debugText = "debug";
	// Use this for initialization
	void Start () {
		
		
		BannerView bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		bannerView.AdLoaded += HandleAdLoaded;
	}

	void HandleAdLoaded(object sender, System.EventArgs e)
	{
		debugText = sender.ToString();
		debugText += e.ToString();
	}

	void OnGUI()
	{
		if(debug == true)
		{
			GUI.Label(new Rect(0,0, 100, 100), debugText, style);
		}
	}
}
