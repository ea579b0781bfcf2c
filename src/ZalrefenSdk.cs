/*
 * A singleton that lives across scenes resolves per-store ad unit IDs and store URLs once, then
 * requests and shows ads through an AdMob wrapper. initialize copies the Google Play or
 * AndroidStore.Amazon values into working fields and instantiates the cross-promo prefab under
 * itself. It then requests banner and native ads when enabled and pre-requests every network named
 * in any AdSequence. ShowSequence rotates through a sequence's networks, and when the chosen one
 * reports nothing shown, ShowFailover tries the sequence's two fallback networks in turn.
 * Per-format flags keep each first request to a single call, and interstitial and rewarded shows
 * request a fresh ad right after.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using GoogleMobileAds.Api;
using System.Collections.Generic;

public class ZalrefenSdk : MonoBehaviour {
    [Header("ZalrefenSDK Version 2.6 beta")]
    [Header("Uninstall SDK, " +
		"  xml Ads Settings, " +
		"   Removed Remote Settings, " +
		"   Zalrefen Interstitial, " +
		"   Googel Mobile Ads v3.8.0, " +
		"   Unity Ads, " +
		"   Removed firebase, applovin, inapp and google analytics")]
    [Space(30)]

    public AdSequence[] adSequences;
    /// <summary>
    /// When set, initialize requests a banner using admobBannerSize and admobBannerPosition.
    /// </summary>
    public bool admobBanner;
    public bool admobNative;
    /// <summary>
    /// Copied into adMob.hideNative during initialize to set whether the native ad starts hidden.
    /// </summary>
    public bool hideNativeOnStart;
    public AdPosition admobBannerPosition;
    public BannerSize admobBannerSize = BannerSize.SmartBanner;
    public AdPosition admobNativePosition;
    
    /// <summary>
    /// Makes initialize run its body once, since both Awake and every Instance read call it.
    /// </summary>
    private bool initialized = false;
    [Tooltip("The application identifier. Example value: com.company.app.")]
    private string bundleIdentifier;
    [Tooltip("Android Store")]
	
	private AndroidStore androidStore = AndroidStore.GooglePlay;

    [Header("Google Play")]
    [Tooltip("Google Play: More Fun URL")]
    public string gpMoreFunURL;
    [Tooltip("Google Play: Rate Us URL")]
    private string gpRateUsURL = "https://play.google.com/store/apps/details?id=";

    [Tooltip("Google Play: Admob Banner ID")]
    public string gpAdmobBannerID;
    [Tooltip("Google Play: Admob Interstitial ID")]
    public string gpAdmobInterstitialID;
    [Tooltip("Google Play: Admob Native Large ID")]
    public string gpAdmobNativeID;
    [Tooltip("Google Play: Admob House Interstitial ID")]
    public string gpAdmobHouseInterstitialID;
    [Tooltip("Google Play: Admob House Interstitial ID")]
    public string gpAdmobRewardedID;

    [HideInInspector]
    [Header("Amazon Store")]
    public string amAdmobBannerID;

    private string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";
    [HideInInspector]
    [Tooltip("Amazon Store: Admob Interstitial ID")]
    public string amAdmobInterstitialID;
    [HideInInspector]
    public string amAdmobNativeID;
    [HideInInspector]
    public string amAdmobHouseInterstitialID;
    [HideInInspector]
    public string amAdmobRewardedID;
		
    [Header("Apple Store")]
    public string aSMoreFunURL;
    [Tooltip("Apple Store: Rate Us URL")]
    public string aSRateUsURL;

    [Tooltip("Apple IOS: Admob Banner ID")]
    public string aSAdmobBannerID;
    [Tooltip("Apple IOS: Admob Interstitial ID")]
    public string aSAdmobInterstitialID;
    [Tooltip("Apple IOS: Admob Native Large ID")]
    public string aSAdmobNativeID;
    [Tooltip("Apple IOS: Admob House Interstitial ID")]
    public string aSAdmobHouseInterstitialID;
    [Tooltip("Apple IOS: Admob House Interstitial ID")]
    public string aSAdmobRewardedID;

    /// <summary>
    /// These working values stay unset until initialize copies them from the store-specific fields.
    /// </summary>
    private string moreFunURL;
    private string rateUsURL;
    private string admobBannerID;
    private string admobNativeID;
    private string admobInterstitialID;
    private string admobHouseInterstitialID;
    private string admobRewardedID;

    /// <summary>
    /// Each flag makes its format's first request a single call; later reloads happen in the Show
    /// methods.
    /// </summary>
    private bool initAdmobBanner = false;
    private bool initAdmobNative = false;
    private bool initAdmobInterstitial = false;
    private bool initAdmobHouseInterstitial = false;
    private bool initAdmobRewarded = false;
    
    public Dictionary<String, String> revmobIds = null;
	
    public AdMob adMob = new AdMob();
    
    private string store;

    /* Singleton */
    static ZalrefenSdk _instance;

    public GameObject ZalrefenCrossPromo;
    private CrossPromo crossPromo;

    public void Start()
    {
    }
    /// <summary>
    /// The first instance claims the singleton, initializes and survives scene loads, and later
    /// copies destroy their GameObject. If Instance already assigned this object before Awake,
    /// neither branch runs.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            initialize();
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Access before Awake finds the component in the scene and marks it persistent. The getter
    /// returns null when none exists, and every other call to initialize does nothing.
    /// </summary>
    public static ZalrefenSdk Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ZalrefenSdk>();

                if (_instance && _instance.gameObject)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }

            if (_instance != null)
            {
                _instance.initialize();
            }

            return _instance;
        }
    }

    public void LogScreen(string title)
    {
        Analytics.CustomEvent(title);
    }
    /// <summary>
    /// The birth year is the current year minus age, so it can be off by one depending on the
    /// user's birthday.
    /// </summary>
    public void SetGenderAge(Gender gender, int age)
    {
        Analytics.SetUserGender(gender);
        Analytics.SetUserBirthYear(DateTime.Today.Year - age);
        Debug.Log("Gender set : " + gender + " Birth year: " + (DateTime.Today.Year - age));
    }

    public string MoreFunURL()
    {
        return moreFunURL;
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }

    private void initialize()
    {
        if (!initialized)
        {
            // Set here, not in Awake, since Instance may initialize before Awake runs.
            bundleIdentifier = Application.identifier;

            if (androidStore == AndroidStore.Amazon)
            {
                store = "amazon";
                rateUsURL = amRateUsURL + bundleIdentifier;
                // In the AndroidStore.Amazon branch, the more-fun link reuses the rate link with a
                // showAll query appended.
                moreFunURL = rateUsURL + "&showAll=1";
                admobBannerID = amAdmobBannerID;
                admobNativeID = amAdmobNativeID;
                admobInterstitialID = amAdmobInterstitialID;
                admobHouseInterstitialID = amAdmobHouseInterstitialID;
                admobRewardedID = amAdmobRewardedID;
            }
            else
            {
                store = "google";
                moreFunURL = gpMoreFunURL;
                // The rate link is the store base string followed by the bundle identifier.
                rateUsURL = gpRateUsURL + bundleIdentifier;
                admobBannerID = gpAdmobBannerID;
                admobNativeID = gpAdmobNativeID;
                admobInterstitialID = gpAdmobInterstitialID;
                admobHouseInterstitialID = gpAdmobHouseInterstitialID;
                admobRewardedID = gpAdmobRewardedID;
            }

            // ZalrefenCrossPromo must be assigned. The copy is parented here so it persists across
            // scenes with the singleton, and SABLOINTERSTITIAL needs it.
            GameObject promoOB = Instantiate(ZalrefenCrossPromo, Vector3.zero, Quaternion.identity);
            // worldPositionStays true keeps the instance at the world origin it was created at.
            promoOB.transform.SetParent(transform,true);
            // crossPromo is what showZalrefenInterstitial calls, so the prefab needs a CrossPromo
            // somewhere in its hierarchy.
            crossPromo = promoOB.GetComponentInChildren<CrossPromo>();

				
            if (admobBanner)
            {
                initializeAdmobBanner();
            }
            // initialize so it shows when needed
            if (admobNative)
            {
                initializeAdmobNative();
            }
            // assign the value it shows at begining of game
            adMob.hideNative = hideNativeOnStart;

            // Networks that repeat across sequences or failovers are requested only once because
            // of the init flags.
            foreach (AdSequence aSeq in adSequences)
            {
                foreach (AdNetwork adNetwork in aSeq.adSequence)
                {
                    initAdNetwork(adNetwork);
                }
                initAdNetwork(aSeq.failOver);
                initAdNetwork(aSeq.failOver2);
            }
            initialized = true;
        }
    }

    /// <summary>
    /// EMPTY and SABLOINTERSTITIAL send no request here; the latter uses the cross-promo instance
    /// created above.
    /// </summary>
    private void initAdNetwork(AdNetwork adNetwork)
    {
        switch (adNetwork)
        {
            case AdNetwork.EMPTY:
                break;
            case AdNetwork.ADMOBINTERSTITIAL:
                initializeAdmobInterstitial();
                break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
                initializeAdmobHouseInterstitial();
                break;
            case AdNetwork.ADMOBREWARDEDVIDEO:
                initializeAdmobRewardedVideo();
                break;
            case AdNetwork.SABLOINTERSTITIAL:
                break;
        }
    }

    /// <summary>
    /// Ids past the end of adSequences are ignored. The network at Count is chosen before Count
    /// advances and wraps: with three entries, Count 2 becomes 0. When skipFirst and IsFirst are
    /// both true, nothing is shown and Count stays put.
    /// </summary>
    public void ShowSequence(int sequenceId)
    {
        if (adSequences.Length - 1 >= sequenceId)
        {
            AdSequence aSeq = adSequences[sequenceId];
            AdNetwork currNetwork = aSeq.adSequence[aSeq.Count];
            if (!aSeq.skipFirst || !aSeq.IsFirst)
            {
                aSeq.Count = (aSeq.Count + 1) % aSeq.adSequence.Length;
                Debug.Log(aSeq.Count);
                Debug.Log(currNetwork);
                if (!showAdNetwork(currNetwork))
                {
                    ShowFailover(currNetwork, aSeq.failOver, aSeq.failOver2);
                }
            }
        }
    }

    /// <summary>
    /// EMPTY and SABLOINTERSTITIAL report true, so neither triggers failover; the AdMob formats
    /// report whether their ad actually showed.
    /// </summary>
    public bool showAdNetwork(AdNetwork currNetwork)
    {
        bool adShown = true;
        switch (currNetwork)
        {
            case AdNetwork.EMPTY:
                break;
            case AdNetwork.ADMOBINTERSTITIAL:
                adShown = ShowAdmobInterstitial();
                break;
            case AdNetwork.ADMOBHOUSEINTERSTITIAL:
                adShown = ShowAdmobHouseInterstitial();
                break;
            case AdNetwork.ADMOBREWARDEDVIDEO:
                adShown = ShowAdmobRewardedVideo();
                break;
            case AdNetwork.SABLOINTERSTITIAL:
                adShown = showZalrefenInterstitial();
                break;
        }
        return adShown;
    }

    /// <summary>
    /// Each BannerSize maps to the AdSize of the same name, and the flag is set after the switch
    /// regardless of the match.
    /// </summary>
    public void initializeAdmobBanner()
    {
        if (!initAdmobBanner)
        {
            switch (admobBannerSize)
            {
                case BannerSize.Banner:
                    adMob.RequestBanner(admobBannerID, AdSize.Banner, admobBannerPosition);
                    break;
                case BannerSize.IABBanner:
                    adMob.RequestBanner(admobBannerID, AdSize.IABBanner, admobBannerPosition);
                    break;
                case BannerSize.Leaderboard:
                    adMob.RequestBanner(admobBannerID, AdSize.Leaderboard, admobBannerPosition);
                    break;
                case BannerSize.MediumRectangle:
                    adMob.RequestBanner(admobBannerID, AdSize.MediumRectangle, admobBannerPosition);
                    break;
                case BannerSize.SmartBanner:
                    adMob.RequestBanner(admobBannerID, AdSize.SmartBanner, admobBannerPosition);
                    break;
            }
            initAdmobBanner = true;
        }
    }
    public void initializeAdmobNative()
    {
        if (!initAdmobNative)
        {
            initAdmobNative = true;
            adMob.RequestNativeExpressAdView(admobNativeID, admobNativePosition);
        }
    }

    private bool showZalrefenInterstitial()
    {
        crossPromo.showZalrefenAds();
        return true;
    }
    private void initializeAdmobInterstitial()
    {
        if (!initAdmobInterstitial)
        {
            adMob.RequestInterstitial(admobInterstitialID);
            initAdmobInterstitial = true;
        }
    }
    private void initializeAdmobHouseInterstitial()
    {
        if (!initAdmobHouseInterstitial)
        {
            adMob.RequestHouseInterstitial(admobHouseInterstitialID);
            initAdmobHouseInterstitial = true;
        }
    }
    private void initializeAdmobRewardedVideo()
    {
        if (!initAdmobRewarded)
        {
            adMob.RequestRewardBasedVideo(admobRewardedID);
            initAdmobRewarded = true;
        }
    }
    private void initializeUnityAds()
    {
    }

    /// <summary>
    /// The show result is captured before the next interstitial is requested, so the return value
    /// reflects the ad that was loaded.
    /// </summary>
    private bool ShowAdmobInterstitial()
    {
        bool adShown = adMob.ShowInterstitial();
        adMob.RequestInterstitial(admobInterstitialID);
        return adShown;
    }

    private bool ShowAdmobHouseInterstitial()
    {
        bool adShown = adMob.ShowHouseInterstitial();
        adMob.RequestHouseInterstitial(admobHouseInterstitialID);
        return adShown;
    }

    /// <summary>
    /// The rewarded video is shown only if loaded, and a new one is requested either way.
    /// </summary>
    public bool ShowAdmobRewardedVideo()
    {
        bool adShown = true;
        if (adMob.rewardBasedVideo.IsLoaded())
        {
            adMob.rewardBasedVideo.Show();
        }
        else
        {
            adShown = false;
        }
        adMob.RequestRewardBasedVideo(admobRewardedID);
        return adShown;
    }
    public void HideBanner()
    {
        if (adMob != null && adMob.bannerView != null)
        {
            adMob.HideAdmobBanner();
        }
    }
    /// <summary>
    /// The banner is requested first if it was not enabled at startup.
    /// </summary>
    public void ShowBanner()
    {
        // Requests the banner first if it was not enabled at startup.
        if (adMob != null)
        {
            initializeAdmobBanner();
            adMob.ShowAdmobBanner();
        }
    }
    public void HideNative()
    {
        adMob.HideAdmobNative();
    }
    public void ShowNative()
    {
        initializeAdmobNative();
        adMob.ShowAdmobNative();
    }

    public bool ShowUnityAd()
    {
        //use Admob Mediation instead
        Debug.Log("Please use admob mediation");
        return true;
    }
    public bool isUnityRewardedAvailable()
    {
        return true;
    }
    public bool ShowUnityRewardedAd()
    {
        //use Admob Mediation instead
        Debug.Log("Please use admob mediation");
        return true;
    }


    /// <summary>
    /// failOver is skipped when it equals the failed network. failOver2 is tried only when failOver
    /// returned false and differs from it. For example, if an interstitial fails and a
    /// house-interstitial failover also fails, a rewarded-video failOver2 is shown next.
    /// </summary>
    private void ShowFailover(AdNetwork current, AdNetwork failOver, AdNetwork failOver2)
    {
        Debug.Log("Failed: " +current);
        if (current != failOver)
        {
            var result = showAdNetwork(failOver);
            Debug.Log("fail over result " + result);
            if (failOver != failOver2 && !result)
            {
                showAdNetwork(failOver2);
            }
        }
    }
}
