/*
 * Holds one of each Google Mobile Ads format, driven by ad unit id. The banner, native and
 * interstitial Request methods each build a new ad into their field, replacing any earlier one,
 * and start loading it; rewarded video reloads the shared RewardBasedVideoAd instance instead. The
 * Show and Hide methods act on whatever the fields hold and show nothing before a request.
 */
using GoogleMobileAds.Api;

public class AdMob
{
    public BannerView bannerView;
    public RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
    public bool hideNative;
    NativeExpressAdView nativeView;
    InterstitialAd interstitial, houseInterstitial;

    public void RequestBanner(string id, AdSize size, AdPosition position)
    {
        bannerView = new BannerView(id, size, position);
        bannerView.LoadAd();
        bannerView.Show();
    }

    public void RequestNativeExpressAdView(string id, AdPosition position)
    {
        nativeView = new NativeExpressAdView(id, AdSize.MediumRectangle, position);
        nativeView.LoadAd();
        // hideNative is set by HideAdmobNative, so a native view requested after a hide stays
        // hidden until ShowAdmobNative.
        if (!hideNative) nativeView.Show();
    }

    public void RequestInterstitial(string id)
    {
        interstitial = new InterstitialAd(id);
        interstitial.LoadAd();
    }

    public void RequestHouseInterstitial(string id)
    {
        houseInterstitial = new InterstitialAd(id);
        houseInterstitial.LoadAd();
    }

    public void RequestRewardBasedVideo(string id)
    {
        rewardBasedVideo.LoadAd(id);
    }

    public bool ShowInterstitial()
    {
        return Show(interstitial);
    }

    public bool ShowHouseInterstitial()
    {
        return Show(houseInterstitial);
    }

    /// <summary>
    /// Returns false when the ad was never requested or has not finished loading; otherwise shows
    /// it and returns true.
    /// </summary>
    bool Show(InterstitialAd ad)
    {
        if (ad == null || !ad.IsLoaded()) return false;
        ad.Show();
        return true;
    }

    public void ShowAdmobBanner()
    {
        bannerView?.Show();
    }

    public void HideAdmobBanner()
    {
        bannerView?.Hide();
    }

    public void ShowAdmobNative()
    {
        hideNative = false;
        nativeView?.Show();
    }

    public void HideAdmobNative()
    {
        hideNative = true;
        nativeView?.Hide();
    }
}
