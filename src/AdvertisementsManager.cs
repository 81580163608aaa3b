/*
 * Loads, shows and reloads ads from AdMob, Audience Network, Heyzap and an Android cross-promotion
 * plugin, and pays a 50-coin reward for completed rewarded videos. Start requests five AdMob
 * interstitials, seven Audience Network interstitials, an AdMob rewarded video and a hidden
 * banner, then starts Heyzap and the cross-promotion plugin. Each public Show method runs a fixed
 * waterfall: a private Show helper returns false when its ad is not ready, so the next network is
 * tried, with the cross-promotion ad as the last step. Closed interstitials are destroyed and
 * requested again, so each slot keeps reloading for the life of this object, which survives scene
 * changes. Per-minigame counters in PlayerPrefs decide which calls show anything, and a
 * full-screen image and loading text cover the screen while an interstitial is up and fade out
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdvertisementsManager : MonoBehaviour
{
    /// <summary>
    /// Set to full alpha instantly before any interstitial is shown, hidden at Start, and faded out
    /// on every scene load or by DelayedFadeOut; textLoading follows the same steps.
    /// </summary>
    public Image imageFade;
    public Text textLoading;

    /// <summary>
    /// Each ID is read once, when its slot's InterstitialAd is built; slots 1 and 2 are also used
    /// by the mini game 4 and 5 methods further down.
    /// </summary>
    [Header("AdMob Interstitials")]
    public string AdMobInterstitialID_1;//mini games
    public string AdMobInterstitialID_2;//mini games
    public string AdMobInterstitialID_3;//mini game 1
    public string AdMobInterstitialID_4;//mini game 2
    public string AdMobInterstitialID_5;//mini game 3
    public string AdMobRewardedVideoID_1;

    /// <summary>
    /// Assigned in Start, so it stays null for any object that reads it before this component's
    /// Start has run.
    /// </summary>
    public static AdvertisementsManager instance = null;

    /// <summary>
    /// One ad object per slot; each is replaced by a new instance after it closes, so these fields
    /// never keep a shown ad.
    /// </summary>
    InterstitialAd adMob_Interstitial_1;
    InterstitialAd adMob_Interstitial_2;
    InterstitialAd adMob_Interstitial_3;
    InterstitialAd adMob_Interstitial_4;
    InterstitialAd adMob_Interstitial_5;
    /// <summary>
    /// Holds the SDK's shared RewardBasedVideoAd.Instance, so every reload reuses the same object
    /// and its handlers.
    /// </summary>
    RewardBasedVideoAd adMob_RewardedVideo_1;

    /////FACEBOOK PLACEMENTS
    [Header("Facebook")]
    
    //Interstitials
    public string FacebookInterstitialID_1;//mini games
    public string FacebookInterstitialID_2;//mini games
    public string FacebookInterstitialID_3;//mini games
    public string FacebookInterstitialID_4;//mini game 2
    public string FacebookInterstitialID_5;//mini game 3
    public string FacebookInterstitialID_6;//mini game 4
    public string FacebookInterstitialID_7;//mini game 5

    AudienceNetwork.InterstitialAd facebook_Interstitial_1;
    AudienceNetwork.InterstitialAd facebook_Interstitial_2;
    AudienceNetwork.InterstitialAd facebook_Interstitial_3;
    AudienceNetwork.InterstitialAd facebook_Interstitial_4;
    AudienceNetwork.InterstitialAd facebook_Interstitial_5;
    AudienceNetwork.InterstitialAd facebook_Interstitial_6;
    AudienceNetwork.InterstitialAd facebook_Interstitial_7;
    //bool
    bool isFacebookInterstitial_1_Loaded = false;
    bool isFacebookInterstitial_2_Loaded = false;
    bool isFacebookInterstitial_3_Loaded = false;
    bool isFacebookInterstitial_4_Loaded = false;
    bool isFacebookInterstitial_5_Loaded = false;
    bool isFacebookInterstitial_6_Loaded = false;
    bool isFacebookInterstitial_7_Loaded = false;


    /////HEYZAP PLACEMENTS
    [Header("Heyzap")]
    public string heyzapPublisherID;

    /////CROSS PROMOTION PLACEMENTS
    [Header("CrossPromotion")]
    public string dropboxURL;
    public string backupDropboxURL;

    //banner
    BannerView adMob_Banner;
    [Header("Banner ID")]
    public string AdMobBannerID;

    /// <summary>
    /// RequestAdmobReward_1 runs again after every close, and the rewarded ad is shared, so this
    /// flag keeps the handlers from being attached more than once and paying a reward several
    /// times.
    /// </summary>
    bool AdMobRewardBasedEventHandlersSet = false;

    bool isAppNextLoaded = false;

    private bool shouldRewardUser;

    /// <summary>
    /// PlayerPrefs keys for the per-minigame call counters, so the ad rhythm carries over between
    /// sessions.
    /// </summary>
    string prefsAdCounter1 = "adcounterPlayerprefsForMiniGame1";
    string prefsAdCounter2 = "adcounterPlayerprefsForMiniGame2";
    string prefsAdCounter3 = "adcounterPlayerprefsForMiniGame3";
    string prefsAdCounter4 = "adcounterPlayerprefsForMiniGame4";
    string prefsAdCounter5 = "adcounterPlayerprefsForMiniGame5";

    [HideInInspector] public bool isAdsTime;
    private string appversion;
    private GameObject homeAdsTime;
    private GameObject restartAdsTime;

    /// <summary>
    /// Supplied by a scene through SetCrossPromoButton; StartAnimation only rotates images while
    /// this refers to a live button.
    /// </summary>
    private Button buttonCrossPromotion;
    /// <summary>
    /// Taken from the plugin's getSize in DelayLoad and used by StartAnimation as the bound for
    /// cycling through adList.
    /// </summary>
    int numberOfAds = 0;
    /// <summary>
    /// These Java handles are set in InitializeCrossPromotion, so OnButton_ShowCrossPromotionAd and
    /// ShowCrossPromotion need Start to have run first.
    /// </summary>
    AndroidJavaClass crossInterstitialAd;
    AndroidJavaObject currentActivity;
    AndroidJavaClass buttonImageDictionaryClass;


    /// <summary>
    /// Each DelayLoad pass makes a new texture and sprite; these fields hold only the latest one,
    /// while adList keeps every created sprite.
    /// </summary>
    Texture2D texture;

    Sprite sprite;
    /// <summary>
    /// Pairs the plugin's ad ID with its button sprite; the ID is sent back to showCrossAd when the
    /// button is pressed.
    /// </summary>
    public class AdClass
    {
        public long adID;
        public Sprite sprite;

        public AdClass(long _adID, Sprite _sprite)
        {
            adID = _adID;
            sprite = _sprite;
        }
    }

    /// <summary>
    /// Filled by DelayLoad in plugin index order, so list position i matches the plugin's index i;
    /// currentAd is the entry now on the button.
    /// </summary>
    ArrayList adList;
    AdClass currentAd;

    // Use this for initialization
    void Start ()
    {
        instance = this;
        // Keeps the loaded ads, their reload handlers and the running coroutines alive across
        // scene loads.
        DontDestroyOnLoad(this.gameObject);

        //Interstitial
        RequestAdmobInterstitial_1();
        RequestAdmobInterstitial_2();
        RequestAdmobInterstitial_3();
        RequestAdmobInterstitial_4();
        RequestAdmobInterstitial_5();
        RequestAdMobReward_1();

        //Request Placement Facebook:
        //Interstitial
        RequestFacebookInterstitial_1();
        RequestFacebookInterstitial_2();
        RequestFacebookInterstitial_3();
        RequestFacebookInterstitial_4();
        RequestFacebookInterstitial_5();
        RequestFacebookInterstitial_6();
        RequestFacebookInterstitial_7();

        RequestAdMobBanner();
        InitializeHeyzap();
        InitializeCrossPromotion();

        // A duration of 0 hides the fade image and text at once, so nothing covers the screen
        // until an ad is shown.
        imageFade.CrossFadeAlpha(0.0f, 0.0f, true);
        textLoading.CrossFadeAlpha(0.0f, 0.0f, true);

    }

    //ADMOB******************************
    void RequestAdmobInterstitial_1()
    {
        // Each call builds a fresh InterstitialAd with the stored ID and starts loading it; the
        // closed handler destroys it and calls this again, so the slot is reloaded after every
        // showing.
        adMob_Interstitial_1 = new InterstitialAd(AdMobInterstitialID_1);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_1.LoadAd(request);
        adMob_Interstitial_1.OnAdClosed += AdMob_Insterstitial_1_OnAdClosed;
    }

    /// <summary>
    /// Returns true only when the ad has finished loading, and that result drives the waterfall in
    /// the public methods; the cover is made opaque first so the screen stays hidden until a
    /// fade-out runs.
    /// </summary>
    private bool ShowAdmobInterstitial_1()
    {
        if (adMob_Interstitial_1.IsLoaded())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            adMob_Interstitial_1.Show();

            return true;
        }
        return false;
    }

    private void DestroyAdmobInterstitial_1()
    {
        // The field is null only if RequestAdmobInterstitial_1 has not run yet.
        if(adMob_Interstitial_1 != null)
        {
            adMob_Interstitial_1.Destroy();
        }
    }

    private void AdMob_Insterstitial_1_OnAdClosed(object sender, System.EventArgs e)
    {
        
        // The old ad is released before RequestAdmobInterstitial_1 overwrites the field with a new
        // one.
        DestroyAdmobInterstitial_1();
        RequestAdmobInterstitial_1();
    }
    /////////////////////

    void RequestAdmobInterstitial_2()
    {
        adMob_Interstitial_2 = new InterstitialAd(AdMobInterstitialID_2);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_2.LoadAd(request);
        adMob_Interstitial_2.OnAdClosed += AdMob_Insterstitial_2_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2.IsLoaded())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            adMob_Interstitial_2.Show();

            return true;
        }
        return false;
    }

    private void DestroyAdmobInterstitial_2()
    {
        if (adMob_Interstitial_2 != null)
        {
            adMob_Interstitial_2.Destroy();
        }
    }

    private void AdMob_Insterstitial_2_OnAdClosed(object sender, System.EventArgs e)
    {
        
        DestroyAdmobInterstitial_2();
        RequestAdmobInterstitial_2();
    }
    ///////////////////////////
        
    void RequestAdmobInterstitial_3()
    {
        adMob_Interstitial_3 = new InterstitialAd(AdMobInterstitialID_3);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_3.LoadAd(request);
        adMob_Interstitial_3.OnAdClosed += AdMob_Insterstitial_3_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_3()
    {
        if (adMob_Interstitial_3.IsLoaded())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            adMob_Interstitial_3.Show();

            return true;
        }
        return false;
    }

    private void DestroyAdmobInterstitial_3()
    {
        if (adMob_Interstitial_3 != null)
        {
            adMob_Interstitial_3.Destroy();
        }
    }

    private void AdMob_Insterstitial_3_OnAdClosed(object sender, System.EventArgs e)
    {
        
        DestroyAdmobInterstitial_3();
        RequestAdmobInterstitial_3();
    }

    ///////////////////////

    void RequestAdmobInterstitial_4()
    {
        adMob_Interstitial_4 = new InterstitialAd(AdMobInterstitialID_4);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_4.LoadAd(request);
        adMob_Interstitial_4.OnAdClosed += AdMob_Insterstitial_4_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_4()
    {
        if (adMob_Interstitial_4.IsLoaded())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            adMob_Interstitial_4.Show();

            return true;
        }
        return false;
    }

    private void DestroyAdmobInterstitial_4()
    {
        if (adMob_Interstitial_4 != null)
        {
            adMob_Interstitial_4.Destroy();
        }
    }

    private void AdMob_Insterstitial_4_OnAdClosed(object sender, System.EventArgs e)
    {
        
        DestroyAdmobInterstitial_4();
        RequestAdmobInterstitial_4();
    }

    //////////////////////

    void RequestAdmobInterstitial_5()
    {
        adMob_Interstitial_5 = new InterstitialAd(AdMobInterstitialID_5);

        AdRequest request = new AdRequest.Builder().Build();
        adMob_Interstitial_5.LoadAd(request);
        adMob_Interstitial_5.OnAdClosed += AdMob_Insterstitial_5_OnAdClosed;
    }

    private bool ShowAdmobInterstitial_5()
    {
        if (adMob_Interstitial_5.IsLoaded())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            adMob_Interstitial_5.Show();

            return true;
        }
        return false;
    }

    private void DestroyAdmobInterstitial_5()
    {
        if (adMob_Interstitial_5 != null)
        {
            adMob_Interstitial_5.Destroy();
        }
    }

    private void AdMob_Insterstitial_5_OnAdClosed(object sender, System.EventArgs e)
    {
        
        DestroyAdmobInterstitial_5();
        RequestAdmobInterstitial_5();
    }
    //////////////////////

    void RequestAdMobReward_1()
    {
        // Gets the shared instance once at startup; later reloads after a close call
        // RequestAdmobReward_1 directly.
        adMob_RewardedVideo_1 = RewardBasedVideoAd.Instance;
        RequestAdmobReward_1();
    }

    void RequestAdmobReward_1()
    {
        AdRequest request = new AdRequest.Builder().Build();
        adMob_RewardedVideo_1.LoadAd(request, AdMobRewardedVideoID_1);

        if (!AdMobRewardBasedEventHandlersSet)
        {
            adMob_RewardedVideo_1.OnAdRewarded += AdMob_RewardedVideo_1_OnAdRewarded;
            adMob_RewardedVideo_1.OnAdClosed += AdMob_RewardedVideo_1_OnAdClosed;
            AdMobRewardBasedEventHandlersSet = true;
        }
    }

    // AdMob's reward arrives off the main thread: it only sets the flag, and the reward is paid here.
    void Update()
    {
        if (shouldRewardUser)
        {
            shouldRewardUser = false;
            Reward();
        }
    }

    /// <summary>
    /// Reloads after every close, whether or not the user earned the reward.
    /// </summary>
    private void AdMob_RewardedVideo_1_OnAdClosed(object sender, System.EventArgs e)
    {
        RequestAdmobReward_1();
    }

    private void AdMob_RewardedVideo_1_OnAdRewarded(object sender, Reward e)
    {
        shouldRewardUser = true;
    }

    /// <summary>
    /// Unlike the interstitial helpers, this does not raise the fade cover.
    /// </summary>
    private bool ShowAdmobRewardedVideo_1()
    {
        if(adMob_RewardedVideo_1.IsLoaded())
        {
            adMob_RewardedVideo_1.Show();
            return true;
        }
        return false;
    }

    //banner methods
    void RequestAdMobBanner()
    {
        // SmartBanner at the bottom right; it is hidden at once so it does not appear in scenes
        // that should have no banner.
        adMob_Banner = new BannerView(AdMobBannerID, AdSize.SmartBanner, AdPosition.BottomRight);
        AdRequest request = new AdRequest.Builder().Build();
        adMob_Banner.LoadAd(request);
        adMob_Banner.Hide();

        adMob_Banner.OnAdLoaded += AdMob_Banner_OnAdLoaded;
        adMob_Banner.OnAdFailedToLoad += AdMob_Banner_OnAdFailedToLoad;
    }

    private void AdMob_Banner_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {

    }

    /// <summary>
    /// A load can finish after the scene has changed, so the banner is hidden again unless the
    /// current scene is one of the two that show it.
    /// </summary>
    private void AdMob_Banner_OnAdLoaded(object sender, System.EventArgs e)
    {
        if (Application.loadedLevelName != Scenes.MINI_GAMES_SCENE && Application.loadedLevelName != Scenes.FREE_COINS_SCENE)
        {
            adMob_Banner.Hide();
        }
    }

    public void ShowAdMobBanner()
    {
        adMob_Banner.Show();
    }

    public void HideAdMobBanner()
    {
        adMob_Banner.Hide();
    }

    //FACEBOOK METHODS******************

    void RequestFacebookInterstitial_1()
    {
        // Registers the ad with this GameObject and sets callbacks: the load sets the loaded flag,
        // and closing disposes the ad and requests a new one, so the next Show can find a fresh
        // ad.
        facebook_Interstitial_1 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_1);
        // Register OnLoad delegate
        facebook_Interstitial_1.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_1.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_1_Loaded = true;
        };
        facebook_Interstitial_1.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_1();
            RequestFacebookInterstitial_1();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_1.LoadAd();
    }

    /// <summary>
    /// If the ad is not loaded yet, it is disposed and requested again before returning false, so
    /// each waterfall pass that reaches this slot also retries the load.
    /// </summary>
    private bool ShowFacebookInterstitial_1()
    {
        if (isFacebookInterstitial_1_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_1.Show();
            // Cleared right after Show so the same ad is not shown twice; the close callback then
            // loads the next one.
            isFacebookInterstitial_1_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_1();
        RequestFacebookInterstitial_1();
        return false;
    }

    private void DestroyFacebookInterstitial_1()
    {
        if (facebook_Interstitial_1 != null)
        {
            facebook_Interstitial_1.Dispose();
        }
    }

    ///////////////////
    void RequestFacebookInterstitial_2()
    {
        facebook_Interstitial_2 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_2);
        // Register OnLoad delegate
        facebook_Interstitial_2.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_2.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_2_Loaded = true;
        };
        facebook_Interstitial_2.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_2();
            RequestFacebookInterstitial_2();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_2.LoadAd();
    }

    private bool ShowFacebookInterstitial_2()
    {
        if (isFacebookInterstitial_2_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_2.Show();
            isFacebookInterstitial_2_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_2();
        RequestFacebookInterstitial_2();
        return false;
    }

    private void DestroyFacebookInterstitial_2()
    {
        if (facebook_Interstitial_2 != null)
        {
            facebook_Interstitial_2.Dispose();
        }
    }

    ///////////////////
    void RequestFacebookInterstitial_3()
    {
        facebook_Interstitial_3 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_3);
        // Register OnLoad delegate
        facebook_Interstitial_3.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_3.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_3_Loaded = true;
        };
        facebook_Interstitial_3.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_3();
            RequestFacebookInterstitial_3();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_3.LoadAd();
    }

    private bool ShowFacebookInterstitial_3()
    {
        if (isFacebookInterstitial_3_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_3.Show();
            isFacebookInterstitial_3_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_3();
        RequestFacebookInterstitial_3();
        return false;
    }

    private void DestroyFacebookInterstitial_3()
    {
        if (facebook_Interstitial_3 != null)
        {
            facebook_Interstitial_3.Dispose();
        }
    }

    //////////////
    void RequestFacebookInterstitial_4()
    {
        facebook_Interstitial_4 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_4);
        // Register OnLoad delegate
        facebook_Interstitial_4.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_4.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_4_Loaded = true;
        };
        facebook_Interstitial_4.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_4();
            RequestFacebookInterstitial_4();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_4.LoadAd();
    }

    private bool ShowFacebookInterstitial_4()
    {
        if (isFacebookInterstitial_4_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_4.Show();
            isFacebookInterstitial_4_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_4();
        RequestFacebookInterstitial_4();
        return false;
    }

    private void DestroyFacebookInterstitial_4()
    {
        if (facebook_Interstitial_4 != null)
        {
            facebook_Interstitial_4.Dispose();
        }
    }

    //////////////
    void RequestFacebookInterstitial_5()
    {
        facebook_Interstitial_5 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_5);
        // Register OnLoad delegate
        facebook_Interstitial_5.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_5.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_5_Loaded = true;
        };
        facebook_Interstitial_5.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_5();
            RequestFacebookInterstitial_5();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_5.LoadAd();
    }

    private bool ShowFacebookInterstitial_5()
    {
        if (isFacebookInterstitial_5_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_5.Show();
            isFacebookInterstitial_5_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_5();
        RequestFacebookInterstitial_5();
        return false;
    }

    private void DestroyFacebookInterstitial_5()
    {
        if (facebook_Interstitial_5 != null)
        {
            facebook_Interstitial_5.Dispose();
        }
    }

    //////////////
    void RequestFacebookInterstitial_6()
    {
        facebook_Interstitial_6 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_6);
        // Register OnLoad delegate
        facebook_Interstitial_6.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_6.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_6_Loaded = true;
        };
        facebook_Interstitial_6.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_6();
            RequestFacebookInterstitial_6();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_6.LoadAd();
    }

    private bool ShowFacebookInterstitial_6()
    {
        if (isFacebookInterstitial_6_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_6.Show();
            isFacebookInterstitial_6_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_6();
        RequestFacebookInterstitial_6();
        return false;
    }

    private void DestroyFacebookInterstitial_6()
    {
        if (facebook_Interstitial_6 != null)
        {
            facebook_Interstitial_6.Dispose();
        }
    }

    //////////////
    void RequestFacebookInterstitial_7()
    {
        facebook_Interstitial_7 = new AudienceNetwork.InterstitialAd(FacebookInterstitialID_7);
        // Register OnLoad delegate
        facebook_Interstitial_7.Register(this.gameObject);
        // Set delegates for get notifications
        facebook_Interstitial_7.interstitialAdDidLoad = () =>
        {
            isFacebookInterstitial_7_Loaded = true;
        };
        facebook_Interstitial_7.interstitialAdDidClose = () =>
        {
            DestroyFacebookInterstitial_7();
            RequestFacebookInterstitial_7();
        };
        // Initiate the request to load the ad.
        facebook_Interstitial_7.LoadAd();
    }

    private bool ShowFacebookInterstitial_7()
    {
        if (isFacebookInterstitial_7_Loaded)
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            facebook_Interstitial_7.Show();
            isFacebookInterstitial_7_Loaded = false;
            return true;
        }

        DestroyFacebookInterstitial_7();
        RequestFacebookInterstitial_7();
        return false;
    }

    private void DestroyFacebookInterstitial_7()
    {
        if (facebook_Interstitial_7 != null)
        {
            facebook_Interstitial_7.Dispose();
        }
    }

    //HEYZAP METHODS*************************
    private void InitializeHeyzap()
    {
        // Starts Heyzap with the publisher ID and no extra options, sets a display listener for
        // incentivized ads, and fetches one.
        Heyzap.HeyzapAds.Start(heyzapPublisherID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            // A completed video pays through Reward directly from the listener, not through the
            // shouldRewardUser flag used for AdMob; an incomplete one only logs.
            if(adState.Equals("incentivized_result_complete"))
            {
                Debug.Log("Heyzap - Dana gave you a reward, be grateful");
                Reward();
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                Debug.Log("Heyzap - Dana DID NOT gave you a reward, shut up");
            }
        };

        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
        Heyzap.HZIncentivizedAd.Fetch();
    }

    /// <summary>
    /// Checks availability only; this class fetches only incentivized ads, so whether an
    /// interstitial is ready depends on the SDK itself.
    /// </summary>
    private bool ShowHeyzapInterstitial()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            imageFade.CrossFadeAlpha(1.0f, 0.0f, true);
            textLoading.CrossFadeAlpha(1.0f, 0.0f, true);

            Heyzap.HZInterstitialAd.Show();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Like the AdMob rewarded helper, this shows the video without raising the fade cover.
    /// </summary>
    private bool ShowHeyzapRewardedVideo()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
            return true;
        }

        return false;
    }

    //CROSS PROMOTION 
    private void InitializeCrossPromotion()
    {
        adList = new ArrayList();

        // Gets the current Android activity through UnityPlayer and passes it with both URLs to
        // the plugin's init before the button images are loaded.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        crossInterstitialAd = new AndroidJavaClass("com.CrossPromotionUnity.ads.initialisation.CrossInterstitialAd");
        crossInterstitialAd.CallStatic("init", currentActivity, dropboxURL, backupDropboxURL);

        StartCoroutine(DelayLoad());
    }

    IEnumerator DelayLoad()
    {
        // Waits 5 s after init, then polls the plugin once a second until getSize reports at least
        // one ad; the loop keeps polling for as long as the count stays zero.
        yield return new WaitForSeconds(5f);

        while (true)
        {
            buttonImageDictionaryClass = new AndroidJavaClass("com.CrossPromotionUnity.ads.button_dictionary.ButtonImageDictionary");
            // The dictionary's init is called again on each pass, before every getSize read.
            buttonImageDictionaryClass.CallStatic("init");

            numberOfAds = buttonImageDictionaryClass.CallStatic<int>("getSize");

            if (numberOfAds > 0)
            {
                for (int i = 0; i < numberOfAds; i++)
                {
                    byte[] bytes = buttonImageDictionaryClass.CallStatic<byte[]>("getAdsButtonImage", i);
                    long adId = buttonImageDictionaryClass.CallStatic<long>("getAdsID", i);

                    // Yields one frame per ad, so the textures and sprites are created over
                    // several frames rather than all in one.
                    yield return new WaitForEndOfFrame();

                    // The 128x128 size is only a starting value: LoadImage replaces the size and
                    // format with the decoded image's, which is why the sprite rect reads
                    // texture.width and texture.height.
                    texture = new Texture2D(128, 128, TextureFormat.BGRA32, false);
                    texture.LoadImage(bytes);

                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);

                    adList.Add(new AdClass(adId, sprite));
                }

                // Starts the button rotation and ends this coroutine, so ads the plugin adds later
                // are not picked up.
                StartCoroutine(StartAnimation());
                break;
            }
            else
            {
                yield return new WaitForSeconds(1.0f);
            }
        }
        
    }

    /// <summary>
    /// Every 3 s, if a button is registered, shakes it, makes it visible and puts the next ad's
    /// sprite on it; for example, with 3 ads i gives 0, 1, 2, then 3 is past the last index and
    /// wraps to 0. While no button is registered, i stays where it is.
    /// </summary>
    IEnumerator StartAnimation()
    {
        int i = 0;
        while (true)
        {
            // A destroyed Button compares equal to null in Unity, so a button torn down with its
            // scene stops being updated until a new one is set.
            if (buttonCrossPromotion != null)
            {
                // iTween.shake Start
                iTween.ShakeScale(buttonCrossPromotion.gameObject, new Vector3(0.1f, 0.1f, 0), 0.5f);
                if (i > (numberOfAds - 1))
                {
                    i = 0;
                }
                buttonCrossPromotion.gameObject.SetActive(true);

                // currentAd tracks the image on screen, so a press opens the ad that was shown.
                currentAd = (AdClass)adList[i++];

                buttonCrossPromotion.image.sprite = currentAd.sprite;

                // iTween.shake end
            }
            yield return new WaitForSeconds(3f);
        }

    }

    public void SetCrossPromoButton(Button _buttonCrossPromo)
    {
        buttonCrossPromotion = _buttonCrossPromo;
    }

    /// <summary>
    /// currentAd is null until StartAnimation has put an ad on the button.
    /// </summary>
    public void OnButton_ShowCrossPromotionAd()
    {
        crossInterstitialAd.CallStatic("showCrossAd", currentActivity, currentAd.adID);
    }

    public void ShowCrossPromotion()
    {
        // Last step of every interstitial waterfall; it passes -1 to showCrossAd in place of a
        // real ad ID from adList.
        crossInterstitialAd.CallStatic("showCrossAd", currentActivity, -1L);
    }

    /// <summary>
    /// Within this class only ShowMiniGame1Interstitial calls this.
    /// </summary>
    private void DelayFadeOut()
    {
        StartCoroutine(DelayedFadeOut());
    }

    IEnumerator DelayedFadeOut()
    {
        // Waits 0.225 s in real time, so a paused timeScale does not hold it, then fades the image
        // out over 1.5 s and the text over 1.2 s.
        yield return new WaitForSecondsRealtime(0.225f);
        Debug.Log("JEBEM TI SEME PRODJI OVUDA");
        imageFade.CrossFadeAlpha(0.0f, 1.5f, true);
        textLoading.CrossFadeAlpha(0.0f, 1.2f, true);
    }

    public void Reward()
    {
        // Adds 50 to the stored coin total, default 0 if it is missing (for example 120 becomes
        // 170), saves it at once and refreshes the coin panel, which must already exist.
        int coinNumber = PlayerPrefs.GetInt("MyCoins");
        coinNumber += 50;

        PlayerPrefs.SetInt("MyCoins", coinNumber);
        PlayerPrefs.Save();

        CoinsPanel.instance.refreshNovci();
    }

    public void RefreshCoinsCount()
    {
        CoinsPanel.instance.refreshNovci();
    }

    /// <summary>
    /// Releases every interstitial and the banner without requesting replacements.
    /// </summary>
    public void DestroyInterstitials()
    {
        DestroyAdmobInterstitial_1();
        DestroyAdmobInterstitial_2();
        DestroyAdmobInterstitial_3();
        DestroyAdmobInterstitial_4();
        DestroyAdmobInterstitial_5();

        DestroyFacebookInterstitial_1();
        DestroyFacebookInterstitial_2();
        DestroyFacebookInterstitial_3();
        DestroyFacebookInterstitial_4();
        DestroyFacebookInterstitial_5();
        DestroyFacebookInterstitial_6();
        DestroyFacebookInterstitial_7();

        adMob_Banner.Destroy();
    }

    /// <summary>
    /// Waterfall: AdMob slot 1, then Audience Network slot 1, then Heyzap, then cross-promotion,
    /// each tried only when the one before returned false.
    /// </summary>
    public void ShowPlayInterstitial() //PUTANJA U MINI GAMES SCENE
    {
        if(!ShowAdmobInterstitial_1())
        {
            if (!ShowFacebookInterstitial_1())
            {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
            }
        }

    }

    /// <summary>
    /// Tries Heyzap first, then the AdMob rewarded video; if neither is ready, nothing is shown and
    /// no reward is paid.
    /// </summary>
    public void ShowRewardedVideo() //PUTANJA U MINI GAMES SCENE
    {
        if(!ShowHeyzapRewardedVideo())
        {
            if(!ShowAdmobRewardedVideo_1())
            {
            }
        }
    }

    /// <summary>
    /// Same waterfall as ShowPlayInterstitial, using AdMob and Audience Network slot 2.
    /// </summary>
    public void ShowMiniGamesExitInterstitial() //PUTANJA U MENI SCENE
    {
        if (!ShowAdmobInterstitial_2())
        {
            if (!ShowFacebookInterstitial_2())
            {
                if(!ShowHeyzapInterstitial())
                {
                    ShowCrossPromotion();
                }
            }
        }
    }

    public void ShowMiniGame1Interstitial() //START AND DIE I/S
    {
        // The counter increases on every call and is never reset here; calls 3, 6, 9 and so on run
        // the full waterfall on slot 3, and every other call tries Heyzap and then
        // cross-promotion.
        int adcounter = PlayerPrefs.GetInt(prefsAdCounter1, 0);
        adcounter++;
        PlayerPrefs.SetInt(prefsAdCounter1, adcounter);

        if (adcounter % 3 == 0)
        {
            if (!ShowAdmobInterstitial_3())
            {
                if (!ShowFacebookInterstitial_3())
                {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
                }
            }
        }
        else
        {
            if(!ShowHeyzapInterstitial())
            {
                ShowCrossPromotion();
            }
        }
        // Runs on every call, whether or not an ad was shown, and fades the cover out 0.225 s
        // later.
        DelayFadeOut();
    }

    public void ShowMiniGame2Interstitial() //START AND DIE I/S
    {
        // The counter cycles 1 to 6: calls 2 and 4 try Heyzap and then cross-promotion, call 6
        // runs the full waterfall on slot 4, and calls 1, 3 and 5 show nothing.
        int adcounter = PlayerPrefs.GetInt(prefsAdCounter2, 0);
        adcounter++;
        PlayerPrefs.SetInt(prefsAdCounter2, adcounter);

        if (adcounter == 2 || adcounter == 4)
        {
            if(!ShowHeyzapInterstitial())
            {
                ShowCrossPromotion();
            }
        }
        else if (adcounter == 6)
        {
            // Zero is stored before the ad is shown, so the next call counts as 1 again.
            adcounter = 0;
            PlayerPrefs.SetInt(prefsAdCounter2, adcounter);

            if (!ShowAdmobInterstitial_4())
            {
                if (!ShowFacebookInterstitial_4())
                {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
                }
            }
        }
    }

    public void ShowMiniGame3Interstitial() //START AND DIE I/S
    {
        // Same 6-call cycle as mini game 2, with the full waterfall on AdMob and Audience Network
        // slot 5.
        int adcounter = PlayerPrefs.GetInt(prefsAdCounter3, 0);
        adcounter++;
        PlayerPrefs.SetInt(prefsAdCounter3, adcounter);

        if (adcounter == 2 || adcounter == 4)
        {
            if(!ShowHeyzapInterstitial())
            {
                ShowCrossPromotion();
            }
        }
        else if (adcounter == 6)
        {
            adcounter = 0;
            PlayerPrefs.SetInt(prefsAdCounter3, adcounter);

            if (!ShowAdmobInterstitial_5())
            {
                if (!ShowFacebookInterstitial_5())
                {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
                }
            }
        }
    }

    public void ShowMiniGame4Interstitial() //START AND DIE I/S
    {
        // 6-call cycle: call 3 tries Heyzap and then cross-promotion, call 6 resets the counter
        // and tries AdMob slot 1, then Audience Network slot 6, Heyzap and cross-promotion.
        int adcounter = PlayerPrefs.GetInt(prefsAdCounter4, 0);
        adcounter++;
        PlayerPrefs.SetInt(prefsAdCounter4, adcounter);

        if (adcounter == 3)
        {
            if(!ShowHeyzapInterstitial())
            {
                ShowCrossPromotion();
            }
        }
        else if (adcounter == 6)
        {
            adcounter = 0;
            PlayerPrefs.SetInt(prefsAdCounter4, adcounter);

            if (!ShowAdmobInterstitial_1())
            {
                if (!ShowFacebookInterstitial_6())
                {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
                }
            }
        }
    }

    public void ShowMiniGame5Interstitial() //START AND DIE I/S
    {
        // 8-call cycle: calls 3 and 6 try Heyzap and then cross-promotion, call 8 resets the
        // counter and tries AdMob slot 2, then Audience Network slot 7, Heyzap and
        // cross-promotion; the other calls show nothing.
        int adcounter = PlayerPrefs.GetInt(prefsAdCounter5, 0);
        adcounter++;
        PlayerPrefs.SetInt(prefsAdCounter5, adcounter);

        if (adcounter == 3 || adcounter == 6)
        {
            if(!ShowHeyzapInterstitial())
            {
                ShowCrossPromotion();
            }
        }
        else if (adcounter == 8)
        {
            adcounter = 0;
            PlayerPrefs.SetInt(prefsAdCounter5, adcounter);

            if (!ShowAdmobInterstitial_2())
            {
                if (!ShowFacebookInterstitial_7())
                {
                    if(!ShowHeyzapInterstitial())
                    {
                        ShowCrossPromotion();
                    }
                }
            }
        }
    }

    private void OnEnable()
    {
        // Subscribes while enabled and unsubscribes in OnDisable, so a disabled or destroyed
        // manager no longer receives scene loads.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    private void OnDisable()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        // With ignoreTimeScale false, this fade runs in scaled time, unlike DelayedFadeOut, so it
        // does not progress while timeScale is 0.
        imageFade.CrossFadeAlpha(0.0f, 1.5f, false);
        textLoading.CrossFadeAlpha(0.0f, 1.2f, false);
        // The banner is visible only in the mini games and free coins scenes;
        // AdMob_Banner_OnAdLoaded applies the same rule when a load finishes later.
        if (scene.name == Scenes.MINI_GAMES_SCENE || scene.name == Scenes.FREE_COINS_SCENE)
        {
            ShowAdMobBanner();
        }
        else
        {
            HideAdMobBanner();
        }
    }
    
}
