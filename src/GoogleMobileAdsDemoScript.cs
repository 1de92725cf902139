/*
 * Keeps one persistent object that drives AdMob interstitial, rewarded video and banner ads on
 * Android, along with analytics and local notifications. Awake keeps a single instance and starts
 * analytics tracking. Start sets the ad unit IDs, subscribes to the ad events and preloads ads, so
 * Show_I, Show_R and the banner calls rely on Start having run. The event handlers keep the ready
 * flags current and request a new ad once the current one has been used. The Purchased preference
 * gates interstitials, Remove_ads gates banners, and a granted reward adds time to the running
 * level through LevelManager.
 */
using UnityEngine;
using UnityEngine.AI;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

    public static bool adscheck;

    private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
    private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_UNIT_ID";

  

    private GoogleMobileAdBanner  banner_bottom;
    private GoogleMobileAdBanner banner_top;
    private bool IsInterstisialsAdReady;

    /// <summary>
    /// Set only by the rewarded-video loaded event and cleared by the close and reward handlers;
    /// Show_R shows the video only while it is true.
    /// </summary>
    public bool IsRewardedVideoAdReady;
    public static int Reward;

    /// <summary>
    /// Backing field for Instance; Awake keeps the first object to wake and destroys every later
    /// copy.
    /// </summary>
    private static GoogleMobileAdsDemoScript instance = null;
    public static GoogleMobileAdsDemoScript Instance { get { return instance; } }

    /// <summary>
    /// True after Banner_Bottom_Open and false after HideBannerAds; onOpenedAction reads it to
    /// choose whether the bottom banner ends up shown or hidden.
    /// </summary>
    bool Bopen;

    void Awake()
    {

        // A second copy is destroyed before it can register analytics again, which leaves the
        // persistent instance as the only one in charge.
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);


        // Tracking starts once for the surviving instance, then logs the elapsed game time in
        // seconds (truncated to a long) and the splash screen view.
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SendTiming("Time Start", (long)Time.time);
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SendView("Splash_Screen");
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SetKey("Main_Screen", "Splash");
    }

    void Start() {


        //Initialize
        AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);
        // All three unit IDs are set before the first load requests further down in Start.
        AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID(MY_REWARDED_VIDEO_AD_UNIT_ID);//RewardedVideo
  

        //Interstisial Video Ad Events
        AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;
        AndroidAdMob.Client.OnInterstitialClosed += OnInterstisialsClosed;
        AndroidAdMob.Client.OnInterstitialFailedLoading += OnInterstisialsFailedLoading;
        AndroidAdMob.Client.OnInterstitialLeftApplication += OnInterstisialsLeftApplication;

    

        //RewardedVideoAds
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
        // Rewarded events keep IsRewardedVideoAdReady in step with the controller: loaded sets it,
        // and closed and rewarded clear it and request the next video.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded += AndroidAdMobController_Instance_OnRewarded;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdLeftApplication += HandleOnRewardedVideoAdLeftApplication;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoStarted += HandleOnRewardedVideoAdStarted;

        // OnRewarded has two subscribers: the handler above resets the ready flag and reloads, and
        // this one grants the in-game reward.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded += HandleRewardBasedVideoRewarded;

     
     
        // GetInt returns 0 when the key was never saved, so ads stay on until Purchased holds a
        // non-zero value, and only then is the first interstitial skipped.
        if (PlayerPrefs.GetInt ("Purchased") == 0) {

	        LoadInterstitialAd();


        }


        // The rewarded video is preloaded whatever the purchase state.
        LoadRewardedVideoAd();

    }


    //rate us link

    public void RateUsLink()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.sydevo.TrickyTapandStep");

    }

    //More more_games 

    public void MoreGamesLink()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sydevo+Games");
    }

    //---------------------------------------
    //InterstitialAd
    //---------------------------------------
    private void StartInterstitialAd()
    {

        AndroidAdMob.Client.StartInterstitialAd();
    }

    private void LoadInterstitialAd()
    {

        AndroidAdMob.Client.LoadInterstitialAd();

    }

    /// <summary>
    /// Shows only while Purchased is 0 and asks for the next interstitial straight away;
    /// IsInterstisialsAdReady is not consulted here.
    /// </summary>
    public void Show_I()
    {
        if (PlayerPrefs.GetInt ("Purchased") == 0)
        {
            AndroidAdMob.Client.ShowInterstitialAd();

            LoadInterstitialAd();
        }

    }

    //------------------------------------------------
    //RewardedVideo
    //------------------------------------------------

    private void LoadRewardedVideoAd()
    {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();

    }

    /// <summary>
    /// With no video ready nothing is shown and a load is requested instead, so a later call can
    /// succeed once HandleOnRewardedVideoLoaded sets the flag.
    /// </summary>
    public void Show_R()
    {

        if (IsRewardedVideoAdReady)
        {
            //Showing the ad 
            SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
            LoadRewardedVideoAd();

        }
        else
        {

            LoadRewardedVideoAd();
        }



    }

    //---------------------------------
    //Banner_Ads
    //---------------------------------

    public void SmartTOP()
    {
        //Creating AdBanner        

        banner_top = AndroidAdMob.Client.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);


        // The banner is created hidden, so the first Banner_Top_Open only builds it; it appears on
        // a later Banner_Top_Open or ShowBannerAds_top.
        banner_top.Hide();




    }
    public void SmartBottom()
    {
        //Creating AdBanner        

        banner_bottom = AndroidAdMob.Client.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
         
        // adding listener
        banner_bottom.OnOpenedAction += onOpenedAction;

        // Also created hidden; later calls, or onOpenedAction reading Bopen, decide whether it
        // becomes visible.
        banner_bottom.Hide (); 
 


    }


    /// <summary>
    /// Reapplies the Bopen state whenever the bottom banner raises OnOpenedAction, so a banner
    /// hidden through HideBannerAds stays hidden; it does nothing once Remove_ads is non-zero.
    /// </summary>
    void onOpenedAction (GoogleMobileAdBanner Banner)
    {
        // This code will execuate when player press on ad and ad will be open
        if (PlayerPrefs.GetInt ("Remove_ads") == 0) {
            if (!Bopen) {
                banner_bottom.Hide ();
            } else {
                banner_bottom.Show ();
            }
        }

    }

    /// <summary>
    /// Bopen is set before the null check, so a banner just created by SmartBottom already counts
    /// as wanted when onOpenedAction runs.
    /// </summary>
    public void Banner_Bottom_Open()
    {
        if (PlayerPrefs.GetInt ("Remove_ads") == 0) {
            Bopen = true;
            if (banner_bottom == null) {
                SmartBottom ();
            } else {
                banner_bottom.Show ();
            }
        }


    }
    public void Banner_Top_Open()
    {
        if (PlayerPrefs.GetInt ("Remove_ads") == 0) {
            if (banner_top == null) {
                SmartTOP ();
            } else {
                banner_top.Show ();
            }
        }

    }


    /// <summary>
    /// Clears Bopen even when no bottom banner exists yet, so onOpenedAction hides any banner that
    /// opens afterwards.
    /// </summary>
    public void HideBannerAds()
    {

        if (PlayerPrefs.GetInt ("Remove_ads") == 0) {

            Bopen = false;
            if (banner_bottom != null) {
                banner_bottom.Hide ();
            }
        }

    }

    public void HideBannerAds_Top()
    {
        if (PlayerPrefs.GetInt ("Remove_ads") == 0)
        {
            if (banner_top != null) {
                banner_top.Hide ();
            }
        }
 

    }

    /// <summary>
    /// Unlike Banner_Bottom_Open, this neither creates the banner nor sets Bopen, so it has no
    /// effect before the first Banner_Bottom_Open.
    /// </summary>
    public void ShowBannerAds()
    {
        if (PlayerPrefs.GetInt ("Remove_ads") == 0) {
            if (banner_bottom != null) {
                banner_bottom.Show ();
            }
        }
    }

    public void ShowBannerAds_top()
    {
        if (PlayerPrefs.GetInt ("Remove_ads") == 0)
        {
            if (banner_top != null) {
                banner_top.Show ();
            }
        }

    }


    private void B2Refresh()
    {
        banner_bottom.Refresh ();
    }

    /// <summary>
    /// Destroys the native banner by its id and drops the reference, so the next Banner_Bottom_Open
    /// builds a new one through SmartBottom.
    /// </summary>
    private void B2Destrouy()
    {
        AndroidAdMob.Client.DestroyBanner(banner_bottom.id);

        banner_bottom = null;

       

    }

    private void OnInterstisialsLoaded()
    {
        // True from load until the ad opens; the close, load-failure and left-application handlers
        // below each request a replacement interstitial.
        this.IsInterstisialsAdReady = true;
    }

    private void OnInterstisialsOpen()
    {
        this.IsInterstisialsAdReady = false;
    }

    private void OnInterstisialsClosed()
    {

        LoadInterstitialAd();
    }

    private void OnInterstisialsFailedLoading()
    {

        LoadInterstitialAd();

    }

    private void OnInterstisialsLeftApplication()
    {
        LoadInterstitialAd();
    }

    private void AndroidAdMobController_Instance_OnRewarded(string arg1, int arg2)
    {
        IsRewardedVideoAdReady = false;
        LoadRewardedVideoAd();
    }


    private void HandleOnRewardedVideoAdClosed()
    {
        IsRewardedVideoAdReady = false;
        LoadRewardedVideoAd();
    }

    private void HandleOnRewardedVideoLoaded()
    {
        IsRewardedVideoAdReady = true;
    }

    private void HandleOnRewardedVideoAdFailedToLoad()
    {
        LoadRewardedVideoAd();
    }

    private void HandleOnRewardedVideoAdLeftApplication()
    {
        LoadRewardedVideoAd();
    }

    private void HandleOnRewardedVideoAdStarted()
    {

    }


    /// <summary>
    /// Adds 120 seconds to the level timer, for example 15 seconds left becomes 135. It then hides
    /// the extra-time and time-out alerts, re-enables the player's NavMeshAgent, clears the ready
    /// flag and queues the next video.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, int args)
    {
        
        LevelManager.insta._Time_Left += 120f;

        LevelManager.insta._Extra_Time_ADD_Alert.SetActive(false);
        LevelManager.insta.__TimeOut_Alert.SetActive(false);

        LevelManager.insta.player.GetComponent<NavMeshAgent>().enabled = true;
      

        IsRewardedVideoAdReady = false;
        LoadRewardedVideoAd();


    }
    void Stop()
    {

    }

    /// <summary>
    /// Schedules a local notification with a fresh id from IdFactory and fixed title and text; i is
    /// passed through as the builder's last argument.
    /// </summary>
    public void Local(int i)
    {

        AndroidNotificationBuilder notification = new AndroidNotificationBuilder(SA.Common.Util.IdFactory.NextId,
                                                                                 "Local Notification Title",
                                                                                 "This is local notification",
                                                                                 i);


        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(notification);

	} 

}
