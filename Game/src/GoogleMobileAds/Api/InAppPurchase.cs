/*
 * Declares the interfaces an app implements to check and finish in-app purchases, and the purchase
 * result passed back to it.
 */
using System;


namespace GoogleMobileAds.Api
{
  public interface IInAppPurchaseHandler
  {
    void
    OnInAppPurchaseFinished(IInAppPurchaseResult result);

    Boolean IsValidPurchase(string sku);

    string AndroidPublicKey { get; }
  }

  public interface IInAppPurchaseResult
  {
    void FinishPurchase();

    string ProductId { get; }
  }
}
