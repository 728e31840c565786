/*
 * Internal contracts between the ads API and its native clients: a listener for ad lifecycle
 * events, banner and interstitial clients that create, load, show and destroy ads, and a listener
 * for in-app purchase callbacks.
 */
using System;
using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
  internal interface IAdListener
  {
    void FireAdLoaded();

    void FireAdFailedToLoad(string message);

    void FireAdOpened();

    void FireAdClosing();

    void FireAdClosed();

    void FireAdLeftApplication();
  }

  internal interface IGoogleMobileAdsBannerClient
  {
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }

  internal interface IGoogleMobileAdsInterstitialClient
  {
    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();

    void SetInAppPurchaseParams(IInAppPurchaseListener listener,
                                string androidPublicKey);
  }

  /// <summary>
  /// Mirrors IInAppPurchaseHandler, taking the same arguments as its OnInAppPurchaseFinished and
  /// IsValidPurchase.
  /// </summary>
  internal interface IInAppPurchaseListener
  {
    void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

    Boolean FireIsValidPurchase(string sku);
  }
}
