// Stand-in of the banner-ads plug-in (GoogleMobileAds.Api): prints what the banner loads and does.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Debug.Log ("BannerView.LoadAd " + adUnitId);
		}

		public void Destroy ()
		{
			Debug.Log ("BannerView.Destroy " + adUnitId);
		}
	}
}
