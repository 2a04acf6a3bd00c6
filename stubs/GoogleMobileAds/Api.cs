// Stand-in for the Google Mobile Ads plugin, an ad service that is not rebuilt: it serves no ad. LoadAd shows the
// request to the host and, on a later frame, raises AdLoaded as the SDK's callback would.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("Banner");
		readonly string _name;

		AdSize(string name) { _name = name; }

		public override string ToString() { return _name; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string _request;

		public event EventHandler<EventArgs> AdLoaded = delegate { };

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			_request = adUnitId + " " + adSize + " " + position;
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Show("ad banner " + _request);
			Engine.Later(null, 0, () => AdLoaded(this, EventArgs.Empty));
		}
	}
}
