// Stand-in for the Android native plug-in's ads, analytics and notifications (no device, no ad network here).
// Ads show nothing and reach no network: a load answers loaded, a show raises the events a real ad would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}

namespace SA.Common.Util
{
    public static class IdFactory
    {
        static int last;
        public static int NextId { get { return ++last; } }
    }
}

public enum GADBannerSize { BANNER, SMART_BANNER, FULL_BANNER, LEADERBOARD, MEDIUM_RECTANGLE }

public class GoogleMobileAdBanner
{
    public int id;
    public TextAnchor anchor;
    public GADBannerSize size;
    public bool IsVisible;
    public int refreshes;
    public event Action<GoogleMobileAdBanner> OnOpenedAction = delegate { };
    public void Show() { IsVisible = true; }
    public void Hide() { IsVisible = false; }
    public void Refresh() { refreshes++; }
}

public class AndroidAdMobClient : SA.Common.Pattern.Singleton<AndroidAdMobClient>
{
    public string bannersUnitId, interstitialUnitId;
    public bool interstitialLoaded;
    public int interstitialsShown;
    public List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();

    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };
    public event Action OnInterstitialClosed = delegate { };
    public event Action OnInterstitialFailedLoading = delegate { };
    public event Action OnInterstitialLeftApplication = delegate { };

    public void Init(string adUnitId) { bannersUnitId = adUnitId; }
    public void SetInterstisialsUnitID(string adUnitId) { interstitialUnitId = adUnitId; }
    /// <summary>
    /// Loads at once and always succeeds, so OnInterstitialFailedLoading is never raised here; a
    /// real ad network loads later and can fail.
    /// </summary>
    public void LoadInterstitialAd() { interstitialLoaded = true; OnInterstitialLoaded(); }
    public void StartInterstitialAd() { LoadInterstitialAd(); ShowInterstitialAd(); }

    /// <summary>A loaded interstitial opens and closes at once; none loaded shows nothing.</summary>
    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        interstitialsShown++;
        Debug.Log("Ad: interstitial shown");
        OnInterstitialOpened();
        OnInterstitialClosed();
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        GoogleMobileAdBanner banner = new GoogleMobileAdBanner { id = SA.Common.Util.IdFactory.NextId, anchor = anchor, size = size, IsVisible = true };
        banners.Add(banner);
        return banner;
    }

    public void DestroyBanner(int id) { banners.RemoveAll(b => b.id == id); }
}

public static class AndroidAdMob
{
    public static AndroidAdMobClient Client { get { return AndroidAdMobClient.Instance; } }
}

public class AndroidAdMobController : SA.Common.Pattern.Singleton<AndroidAdMobController>
{
    public string rewardedVideoUnitId;
    public bool rewardedVideoLoaded;
    public int rewardedVideosShown;

    public event Action OnRewardedVideoLoaded = delegate { };
    public event Action OnRewardedVideoAdClosed = delegate { };
    public event Action<string, int> OnRewarded = delegate { };
    public event Action OnRewardedVideoAdLeftApplication = delegate { };
    public event Action OnRewardedVideoStarted = delegate { };

    public void SetRewardedVideoAdUnitID(string id) { rewardedVideoUnitId = id; }
    public void LoadRewardedVideo() { rewardedVideoLoaded = true; OnRewardedVideoLoaded(); }

    /// <summary>A loaded video starts, rewards and closes at once.</summary>
    public void ShowRewardedVideo()
    {
        if (!rewardedVideoLoaded) return;
        rewardedVideoLoaded = false;
        rewardedVideosShown++;
        Debug.Log("Ad: rewarded video shown");
        OnRewardedVideoStarted();
        // The reward is always 1 "coins" here, whatever reward a real ad unit is set up with.
        OnRewarded("coins", 1);
        OnRewardedVideoAdClosed();
    }
}

public class AndroidGoogleAnalytics : SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>
{
    public bool tracking;
    /// <summary>The hits sent, as "kind: value" lines.</summary>
    public List<string> hits = new List<string>();
    public void StartTracking() { tracking = true; }
    public void SendTiming(string category, long intervalInSeconds) { hits.Add("timing: " + category + " " + intervalInSeconds); }
    public void SendView(string screenName) { hits.Add("view: " + screenName); }
    public void SetKey(string key, string value) { hits.Add("key: " + key + "=" + value); }
}

public class AndroidNotificationBuilder
{
    public int Id, Time;
    public string Title, Message;
    public AndroidNotificationBuilder(int id, string title, string message, int time) { Id = id; Title = title; Message = message; Time = time; }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
    /// <summary>What is scheduled.</summary>
    public List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();
    public void ScheduleLocalNotification(AndroidNotificationBuilder builder) { scheduled.Add(builder); }
}
