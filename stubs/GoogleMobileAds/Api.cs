// Stand-in for the Google Mobile Ads package (GoogleMobileAds.Api): no network, an ad loads when its unit id is not empty.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdSize
    {
        public readonly int width, height;
        AdSize(int width, int height) { this.width = width; this.height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50), MediumRectangle = new AdSize(300, 250),
            IABBanner = new AdSize(468, 60), Leaderboard = new AdSize(728, 90), SmartBanner = new AdSize(-1, 50);
    }

    public class Ad
    {
        readonly string kind;
        protected string id;
        bool loaded;

        protected Ad(string kind, string id) { this.kind = kind; this.id = id; }

        public void LoadAd()
        {
            // Loads at once whenever the unit id is not empty, unlike the real SDK, which loads
            // over the network and reports the result later.
            loaded = !string.IsNullOrEmpty(id);
            Debug.Log(loaded ? "Ad loaded: " + kind + " " + id : "Ad failed to load: " + kind);
        }

        public bool IsLoaded() => loaded;
        public virtual void Show() { Log("shown"); loaded = false; }
        protected void Log(string what) { Debug.Log("Ad " + what + ": " + kind + " " + id); }
    }

    public class BannerView : Ad
    {
        public bool visible;
        /// <summary>
        /// Size and position are ignored here; the real BannerView uses them to size and place the
        /// ad.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("Banner", adUnitId) { }
        protected BannerView(string kind, string adUnitId) : base(kind, adUnitId) { }
        public override void Show() { visible = true; Log("shown"); }
        public void Hide() { visible = false; Log("hidden"); }
    }

    public class NativeExpressAdView : BannerView
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("Native", adUnitId) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("Interstitial", adUnitId) { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        static RewardBasedVideoAd() { Engine.Resetting += () => Instance = new RewardBasedVideoAd(); }
        RewardBasedVideoAd() : base("RewardedVideo", null) { }
        public void LoadAd(string adUnitId) { id = adUnitId; LoadAd(); }
    }
}
