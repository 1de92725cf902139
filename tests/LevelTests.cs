/*
 * Plays level one and the menus through Player.Do commands such as "tap", "wait", "press" and
 * "drag", and checks walking, the clock, timeout, winning, level flow and feedback. Do returns
 * text that begins with the loaded scene in brackets and ends with the screen on top, which the
 * StartsWith and EndsWith checks read. Saved values can be seeded as name-value pairs when a level
 * or the game loads, and interstitials are counted through AndroidAdMob.Client.
 */
using System.Linq;
using I2.Loc;
using Lean.Touch;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    static string Do(string action) { return Player.Do(action); }
    static LevelManager Level { get { return LevelManager.insta; } }
    /// <summary>
    /// The first child of a block is the point the walker is expected to stand on once it reaches
    /// that block.
    /// </summary>
    static Vector3 Point(int block) { return Host.Find("Block" + block).transform.GetChild(0).position; }

    [Fact]
    public void A_tap_walks_to_the_block_with_footsteps_and_an_unreachable_one_shows_the_cross()
    {
        GameObject run = Scene.Level1();
        Do("tap Block3");
        Do("wait 0.5");
        Assert.True(run.GetComponent<AudioSource>().isPlaying);
        Assert.True(Host.Find("Marker").activeSelf);
        // The marker is parented under Block3's first child, the same point the walker ends on.
        Assert.Equal(Host.Find("Block3").transform.GetChild(0), Host.Find("Marker").transform.parent);
        Do("wait 2");
        Assert.Equal(Point(3), run.transform.position);
        Assert.False(run.GetComponent<AudioSource>().isPlaying);

        // A long press is no tap.
        Vector2 at = Scene.ScreenPoint(Host.Find("Block1"));
        Host.PointerDown(at);
        Do("wait 0.6");
        Host.PointerUp();
        Do("wait 1");
        Assert.Equal(Point(3), run.transform.position);

        // With its NavMeshAgent disabled, the walker stays put, and the tap shows the cross for
        // about a second instead of the marker.
        run.GetComponent<NavMeshAgent>().enabled = false;
        Do("tap Block1");
        Assert.True(Host.Find("Cross_Sign").activeSelf);
        Assert.False(Host.Find("Marker").activeSelf);
        Do("wait 1.1");
        Assert.False(Host.Find("Cross_Sign").activeSelf);
        Assert.Equal(Point(3), run.transform.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void An_off_mesh_link_is_crossed_to_its_end()
    {
        GameObject run = Scene.Level1();
        // The link runs from Block2's stand point to (2, 0.5, 3); passing z 2.9 on any frame
        // counts as crossing it on the way to Block3.
        OffMeshLink link = new GameObject("Link").AddComponent<OffMeshLink>();
        link.startTransform = Host.Find("Block2").transform.GetChild(0);
        link.endTransform = new GameObject("LinkEnd").transform;
        link.endTransform.position = new Vector3(2, 0.5f, 3);
        Do("tap Block3");
        bool crossed = false;
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            crossed |= run.transform.position.z > 2.9f;
        }
        Assert.True(crossed);
        Assert.Equal(Point(3), run.transform.position);
    }

    [Fact]
    public void The_countdown_reads_minutes_and_seconds_turns_red_and_times_out()
    {
        GameObject run = Scene.Level1();
        Do("wait 1");
        // 04:59 after one second means the clock starts at 300 s and shows minutes and seconds.
        Assert.Equal("04:59", Scene.Get<Text>("Countdown").text);
        Assert.Equal(Color.white, Scene.Get<Text>("Countdown").color);
        // From 31 s, a 1.5 s wait brings the clock to about 29.5, by which time the text must be
        // red.
        Level._Time_Left = 31;
        Do("wait 1.5");
        Assert.Equal(Color.red, Scene.Get<Text>("Countdown").color);
        // The 0.01 s left runs out within a 0.1 s wait, which brings the alert with exactly one
        // button shown and the agent stopped.
        Level._Time_Left = 0.01f;
        Assert.EndsWith("TimeOut_Alert", Do("wait 0.1"));
        Assert.Equal(1, Level._Button.Count(b => b.activeSelf));
        Assert.False(run.GetComponent<NavMeshAgent>().enabled);
        int shown = AndroidAdMob.Client.interstitialsShown;
        Do("wait 1");
        Assert.Equal(shown + 1, AndroidAdMob.Client.interstitialsShown);
        Assert.InRange(Scene.Get<Image>("Fill_Bar").fillAmount, 0.85f, 0.91f);
        // Still one: no second interstitial came while the fill bar was read.
        Assert.Equal(1, AndroidAdMob.Client.interstitialsShown - shown);
    }

    [Fact]
    public void A_bought_game_has_no_countdown()
    {
        Scene.Level1(("Purchased", 1));
        Do("wait 2");
        Assert.False(Host.Find("Countdown").activeSelf);
        Assert.False(Host.Find("Extra_Time").activeSelf);
        // With the game bought, the full 300 s is still there after two seconds.
        Assert.Equal(300, Level._Time_Left);
    }

    [Fact]
    public void Timeout_continues_by_ad_or_share_restarts_gives_up_or_resumes()
    {
        GameObject run = Scene.Level1();
        // Button 0 offers the rewarded video, button 1 the share; both give 120 s.
        foreach (int offered in new[] { 0, 1 })
        {
            Level._Time_Left = 0.01f;
            Do("wait 0.1");
            Level._Button[offered].SetActive(true);
            Level._Button[1 - offered].SetActive(false);
            Assert.EndsWith("HUD", Do("press Continue_Click"));
            Assert.InRange(Level._Time_Left, 119, 120);
            Assert.True(run.GetComponent<NavMeshAgent>().enabled);
            Assert.True(Host.Find(offered == 0 ? "Ad_Text" : "Share_Text").activeSelf);
        }
        Assert.Contains(Host.openedUrls, u => u.Contains("sharer"));

        Assert.EndsWith("Extra_Time_Alert", Do("press ADD_Extra_Time"));
        Assert.EndsWith("HUD", Do("press Back_Button_Click"));

        // Resume puts the player back on the last checkpoint and gives the body back after a second.
        Do("tap Block4");
        Do("wait 3");
        Do("press Resume_Click");
        // The checkpoint is (0, 0.5, 0), even after 3 s of walking toward Block4.
        Assert.Equal(new Vector3(0, 0.5f, 0), run.transform.position);
        Assert.Null(run.GetComponent<Rigidbody>());
        Do("wait 1.1");
        Assert.False(run.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, run.GetComponent<Rigidbody>().constraints);

        Assert.StartsWith("[Puzzle_01]", Do("press Restart"));
        Assert.Equal(300, Level._Time_Left, 1);
        Assert.StartsWith("[Main] on top: _Level_Screen", Do("press Give_Up"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void A_win_saves_the_level_shows_the_screen_and_an_interstitial()
    {
        GameObject run = Scene.Level1();
        int shown = AndroidAdMob.Client.interstitialsShown;
        Do("tap Block5");
        // Waits up to 600 frames for the walker's Animator to get the Win trigger.
        for (int i = 0; i < 600 && !run.GetComponent<Animator>().triggers.Contains("Win"); i++) Host.Frame();
        Assert.True(Scene.Get<AudioSource>("SoundFX").isPlaying);
        Assert.Equal("fx2", Scene.Get<AudioSource>("SoundFX").clip.name);
        Do("wait 1.1");
        Assert.False(run.GetComponent<NavMeshAgent>().enabled);
        // At 1.1 s the agent is off but the win screen is not up yet; it is on top by 2.9 s.
        Assert.False(Host.Find("Win_Screen").activeSelf);
        Assert.EndsWith("Win_Screen", Do("wait 1.8"));
        Assert.Equal(1, PlayerPrefs.GetInt("Clear_Puzzle1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAlert1"));
        Do("wait 1");
        Assert.Equal(shown + 1, AndroidAdMob.Client.interstitialsShown);

        // With Clear_Puzzle21 saved, Select_Level 21 leads to a win that sets Clear_Puzzle22 and
        // GameFinish and leaves ShowAlert1 at 0, unlike the first win.
        Scene.Game(("Clear_Puzzle21", 1));
        Do("press Select_Level 21");
        Do("tap Block5");
        Do("wait 6");
        Assert.Equal(1, PlayerPrefs.GetInt("Clear_Puzzle22"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameFinish"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAlert1"));
    }

    [Fact]
    public void Next_level_goes_on_through_the_share_gates_and_home_fades_to_the_menu()
    {
        Scene.Level1();
        // Next_Level_Click n loads Puzzle n+1, but at 3 a share alert stays on top of Puzzle_02
        // instead.
        Assert.StartsWith("[Puzzle_02]", Do("press Next_Level_Click 1"));
        Assert.EndsWith("[Puzzle_02] on top: Share_Alert", Do("press Next_Level_Click 3"));
        Assert.StartsWith("[Main] on top: _Level_Screen", Do("press Cancel_Click"));
        Do("press Select_Level 0");
        Do("press Next_Level_Click 11");
        // From 11, the Share_4 gate returns to the main screen and stores 4 in LevelBack.
        Assert.StartsWith("[Main] on top: _Main_Screen", Do("press Share_4_Click"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelBack"));

        // With Share3 saved, 19 goes straight on to Puzzle_20.
        Scene.Level1(("Share3", 1));
        Assert.StartsWith("[Puzzle_20]", Do("press Next_Level_Click 19"));
        int shown = AndroidAdMob.Client.interstitialsShown;
        Do("press Home_Click");
        Assert.Equal("[Main] on top: _Level_Screen", Do("wait 0"));
        Do("wait 1");
        Assert.Equal(shown + 1, AndroidAdMob.Client.interstitialsShown);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void The_fade_covers_the_screen_then_loads_the_scene()
    {
        Scene.Level1();
        Image fade = Scene.Get<Image>("Fade");
        Do("wait 1");
        Assert.False(fade.enabled);
        // The scene changes between 0.9 s and 1.1 s after the fade starts.
        LevelChanger.level.FadeToLevel(0);
        Assert.True(fade.enabled);
        Assert.Contains("FadeOut", Scene.Get<Animator>("Fade").triggers);
        Assert.StartsWith("[Puzzle_01]", Do("wait 0.9"));
        Assert.StartsWith("[Main]", Do("wait 0.2"));
    }

    [Fact]
    public void A_cleared_level_is_labelled_next_level()
    {
        Scene.Level1(("Clear_Puzzle1", 1));
        LocalizationParamsManager label = Scene.Get<LocalizationParamsManager>("Level_Text");
        Do("wait 0.5");
        // A cleared level's label is still empty at 0.5 s and reads NEXT LEVEL, with an empty
        // third part, by 1.1 s.
        Assert.Empty(label.values);
        Do("wait 0.6");
        Assert.Equal("NEXT", label.values["Text1"]);
        Assert.Equal("LEVEL", label.values["Text2"]);
        Assert.Equal("", label.values["Text3"]);
    }

    [Fact]
    public void The_camera_zoom_cycles_and_a_drag_orbits_unless_it_presses_a_movable()
    {
        Scene.Level1();
        Camera cam = Camera.main;
        Do("press CameraZoom");
        // Two presses reach zoom step 2, whose field of view settles between 74 and 75 within 2 s;
        // a third press wraps back to 0.
        Do("press CameraZoom");
        Assert.Equal(2, Level.z);
        Do("wait 2");
        Assert.InRange(cam.fieldOfView, 74, 75);
        Do("press CameraZoom");
        Assert.Equal(0, Level.z);

        // A drag by (-200, 300) from Block3 orbits the camera, leaving yaw between 180 and 355 and
        // pitch between 0 and 15.
        Do("drag Block3 0 0 -200 300");
        Do("wait 1");
        Vector3 e = cam.transform.eulerAngles;
        Assert.True(e.y > 180 && e.y < 355, "yaw " + e.y);
        Assert.True(e.x >= 0 && e.x <= 15.001f, "pitch " + e.x);

        // On the Movable layer the same drag sets isMovable and leaves the camera angles exactly
        // as they were.
        Host.Find("Block3").layer = LayerMask.NameToLayer("Movable");
        Do("drag Block3 0 0 300 0");
        Assert.True(Level.isMovable);
        Assert.Equal(e, cam.transform.eulerAngles);
    }

    [Fact]
    public void SoundFX_plays_stops_and_pauses()
    {
        Scene.Level1();
        AudioSource source = Scene.Get<AudioSource>("SoundFX");
        // A numbered PlaySound plays the clip named fx plus that number, while the offFan type
        // plays fx3.
        SoundFX.sound.PlaySound(7);
        Assert.True(source.isPlaying);
        Assert.Equal("fx7", source.clip.name);
        SoundFX.sound.PauseSound();
        Assert.False(source.isPlaying);
        SoundFX.sound.PlaySound(SoundFX.SoundType.offFan);
        Assert.Equal("fx3", source.clip.name);
        SoundFX.sound.StopSound();
        Assert.False(source.isPlaying);
    }
}
