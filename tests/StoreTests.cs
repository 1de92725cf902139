using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Ads, the refused purchase and the share gates, through the example's scenes.</summary>
public class StoreTests
{
    static string Do(string action) { return Player.Do(action); }
    static GoogleMobileAdsDemoScript Ads { get { return GoogleMobileAdsDemoScript.Instance; } }
    static AndroidAdMobController Videos { get { return AndroidAdMobController.Instance; } }

    [Fact]
    public void Ads_start_once_preload_and_show_interstitials_and_rewarded_videos()
    {
        Scene.Game();
        Assert.True(AndroidGoogleAnalytics.Instance.tracking);
        Assert.Contains("view: Splash_Screen", AndroidGoogleAnalytics.Instance.hits);
        Assert.EndsWith("INTERSTITIAL_UNIT_ID", AndroidAdMob.Client.interstitialUnitId);
        Assert.EndsWith("REWARDED_UNIT_ID", Videos.rewardedVideoUnitId);
        Assert.True(AndroidAdMob.Client.interstitialLoaded && Ads.IsRewardedVideoAdReady);
        GoogleMobileAdsDemoScript first = Ads;

        Do("press Select_Level 0");
        Assert.Same(first, Ads);
        Assert.Single(Host.Behaviours().OfType<GoogleMobileAdsDemoScript>());

        Ads.Show_I();
        Assert.Equal(1, AndroidAdMob.Client.interstitialsShown);
        Assert.True(AndroidAdMob.Client.interstitialLoaded);

        Ads.IsRewardedVideoAdReady = false;
        Ads.Show_R();
        Assert.Equal(0, Videos.rewardedVideosShown);
        Assert.True(Ads.IsRewardedVideoAdReady);
        float left = LevelManager.insta._Time_Left;
        Do("press Reward_Ad_Extra_Time");
        Assert.Equal(1, Videos.rewardedVideosShown);
        Assert.Equal(left + 120, LevelManager.insta._Time_Left, 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Banners_open_hidden_then_show_and_hide_while_ads_are_on()
    {
        Scene.Game();
        // Before a banner is opened, showing or hiding it does nothing.
        Ads.HideBannerAds_Top();
        Ads.ShowBannerAds();
        Ads.ShowBannerAds_top();
        Assert.Empty(AndroidAdMob.Client.banners);
        Ads.Banner_Bottom_Open();
        Ads.Banner_Top_Open();
        GoogleMobileAdBanner bottom = AndroidAdMob.Client.banners[0], top = AndroidAdMob.Client.banners[1];
        Assert.Equal(TextAnchor.LowerCenter, bottom.anchor);
        Assert.False(bottom.IsVisible || top.IsVisible);
        Ads.Banner_Bottom_Open();
        Ads.Banner_Top_Open();
        Assert.True(bottom.IsVisible && top.IsVisible);
        Ads.HideBannerAds();
        Ads.HideBannerAds_Top();
        Assert.False(bottom.IsVisible || top.IsVisible);
        Ads.ShowBannerAds();
        Ads.ShowBannerAds_top();
        Assert.True(bottom.IsVisible && top.IsVisible);
        PlayerPrefs.SetInt("Remove_ads", 1);
        Ads.HideBannerAds();
        Assert.True(bottom.IsVisible);

        Ads.Local(60);
        Ads.Local(120);
        var scheduled = AndroidNotificationManager.Instance.scheduled;
        Assert.Equal(new[] { 60, 120 }, scheduled.Select(n => n.Time));
        Assert.NotEqual(scheduled[0].Id, scheduled[1].Id);
    }

    [Fact]
    public void The_store_refuses_and_only_a_bought_game_lifts_locks_and_ads()
    {
        Scene.Game();
        Do("press In_App");
        Do("wait 0.5");
        Assert.Equal(0, PlayerPrefs.GetInt("Purchased"));
        Assert.True(Scene.Get<RawImage>("Lock1").enabled);

        Scene.Game(("Purchased", 1));
        Assert.False(AndroidAdMob.Client.interstitialLoaded);
        Do("wait 0.1");
        Assert.False(Scene.Get<RawImage>("Lock1").enabled || Scene.Get<RawImage>("Lock22").enabled);
        // One pass with the purchase seen stops the polling.
        Scene.Get<RawImage>("Lock5").enabled = true;
        Do("wait 0.1");
        Assert.True(Scene.Get<RawImage>("Lock5").enabled);
        Ads.Show_I();
        Assert.Equal(0, AndroidAdMob.Client.interstitialsShown);
    }

    [Fact]
    public void Sharing_lifts_the_gates_of_levels_4_12_and_20()
    {
        Scene.Game(("Clear_Puzzle3", 1), ("Clear_Puzzle11", 1), ("Clear_Puzzle19", 1));
        Assert.True(Host.Find("ShareButton1").activeSelf);
        Do("press Detect_Button 1");
        Do("press Share 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Share1"));
        Assert.False(Host.Find("ShareButton1").activeSelf);
        Assert.True(Host.Find("ShareButton2").activeSelf);
        Assert.Contains("sharer.php", Host.openedUrls[0]);
        Assert.StartsWith("[Puzzle_04]", Do("press Select_Level 3"));

        Assert.EndsWith("Share_Alert", Do("press Next_Level_Click 11"));
        Do("press Detect_Button 5");
        Do("press Share 11");
        Assert.Equal(1, PlayerPrefs.GetInt("Share2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Share3"));
        Assert.StartsWith("[Puzzle_12]", Do("press Next_Level_Click 11"));
        Assert.Empty(Host.errors);
    }
}
