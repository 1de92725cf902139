/*
 * Drives the menu scene Main through Scene.Game, which resets the engine, seeds PlayerPrefs with
 * the given pairs and runs one frame, then checks what the menu restores from those saved values
 * and how it answers button presses. Player.Do takes a command such as "press Name arg" or "wait
 * seconds" and returns a report. The tests match that report by its prefix, the scene in brackets,
 * or by its suffix, the screen on top. Each test begins with its own Scene.Game call, and only
 * what a test saves and then reloads carries across a reload.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// True while the lock image named Lock plus the level number is enabled.
    /// </summary>
    static bool Locked(int level) { return Scene.Get<RawImage>("Lock" + level).enabled; }
    static bool Active(string name) { return Host.Find(name).activeSelf; }
    static string Do(string action) { return Player.Do(action); }

    [Fact]
    public void Start_restores_the_saved_state()
    {
        // Saved Sound and Music values of 1 come back as OFF in the asserts below. Share2 leaves
        // ShareButton1 active and hides ShareButton2.
        Scene.Game(("Clear_Puzzle1", 1), ("Clear_Puzzle2", 1), ("Clear_Puzzle3", 1), ("Clear_Puzzle11", 1), ("Share2", 1),
            ("Sound", 1), ("Music", 1), ("Lang", 6), ("ShowAlert1", 1), ("LevelBack", 1));
        Assert.False(Locked(1) || Locked(3) || Locked(11));
        // Levels 4 and 12 stay locked while 1, 3 and 11 are open with this save.
        Assert.True(Locked(4) && Locked(12));
        Assert.True(Active("ShareButton1"));
        Assert.False(Active("ShareButton2"));
        Assert.Equal("OFF", Scene.Get<Text>("Sound_Text").text);
        Assert.Equal("Sound_OFF", Host.Find("Sound_Button").transform.parent.name);
        Assert.False(Scene.Get<AudioSource>("Sound").enabled || Scene.Get<AudioSource>("Music").enabled);
        Assert.Equal("OFF", Scene.Get<Text>("Music_Text").text);
        // A saved Lang of 6 comes back as the French language code.
        Assert.Equal("fr", LocalizationManager.CurrentLanguageCode);
        // The level screen wins over the rate prompt, which lies just below it; the flag is used up.
        Assert.EndsWith("on top: _Level_Screen", Do("wait 0"));
        Assert.Equal(4, Host.Find("_Rate_Us_Alert").transform.GetSiblingIndex());
        Assert.Equal(0, PlayerPrefs.GetInt("LevelBack"));

        // A fresh game with GameFinish set opens every lock checked here, up to 22, although only
        // Clear_Puzzle3 is saved. It also hides ShareButton1. Without LevelBack, the main screen
        // stays on top after the first frame.
        Scene.Game(("Clear_Puzzle3", 1), ("GameFinish", 1));
        Assert.False(Locked(1) || Locked(4) || Locked(22));
        Assert.False(Active("ShareButton1"));
        Assert.EndsWith("on top: _Main_Screen", Do("wait 0"));
    }

    [Fact]
    public void Screens_come_to_the_top_and_exit_asks_first()
    {
        // Each press brings its screen to the top, and Back returns to the main screen.
        Scene.Game();
        Assert.EndsWith("_Level_Screen", Do("press Play_Button_Click"));
        Assert.EndsWith("_Setting_Screen", Do("press Setting_Button_Click"));
        Assert.EndsWith("_Purchase_Screen", Do("press Shop_Button_Click"));
        Assert.EndsWith("_Main_Screen", Do("press Back_Button_Click"));
        // A one-second wait after Back lets the AdMob client count one shown interstitial.
        Do("wait 1");
        Assert.Equal(1, AndroidAdMob.Client.interstitialsShown);
        Assert.EndsWith("Exit_Screen", Do("press Exit_Button_Click"));
        // No sends the exit screen to sibling index 0, the bottom, and does not quit. Yes then
        // sets Host.quit.
        Assert.EndsWith("_Main_Screen", Do("press No_Click"));
        Assert.Equal(0, Host.Find("Exit_Screen").transform.GetSiblingIndex());
        Assert.False(Host.quit);
        Do("press Exit_Button_Click");
        Do("press Yes_Click");
        Assert.True(Host.quit);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void A_level_is_picked_through_its_lock_and_share_gate()
    {
        // With puzzles 1 and 3 cleared but no share saved, levels 2, 3 and 22 stay in Main, while
        // level 1 loads Puzzle_02. The Select_Level argument is therefore one less than the puzzle
        // scene number, as 0 gives Puzzle_01 in Scene.Level1.
        Scene.Game(("Clear_Puzzle1", 1), ("Clear_Puzzle3", 1));
        Do("press Play_Button_Click");
        Assert.StartsWith("[Main]", Do("press Select_Level 2"));
        Assert.StartsWith("[Main]", Do("press Select_Level 3"));
        Assert.StartsWith("[Main]", Do("press Select_Level 22"));
        Assert.StartsWith("[Puzzle_02]", Do("press Select_Level 1"));

        // Level 3, which stayed in Main above, loads Puzzle_04 once Share1 is saved.
        Scene.Game(("Clear_Puzzle3", 1), ("Share1", 1));
        Assert.StartsWith("[Puzzle_04]", Do("press Select_Level 3"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Sound_and_music_toggles_are_saved()
    {
        Scene.Game();
        // One press turns sound off and saves 1 under Sound, so 1 stands for off.
        Do("press Sound_Button_Click");
        Assert.Equal("OFF", Scene.Get<Text>("Sound_Text").text);
        Assert.False(Scene.Get<AudioSource>("Sound").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Do("press Music_Button_Click");
        Assert.Equal("Music_OFF", Host.Find("Music_Button").transform.parent.name);
        // Turning music off moves its button under Music_OFF and centres it there at local zero.
        Assert.Equal(Vector3.zero, Host.Find("Music_Button").transform.localPosition);
        Assert.False(Scene.Get<AudioSource>("Music").enabled);

        // Reloading Main shows the OFF state coming back from PlayerPrefs. A second press of each
        // toggle turns it on again and saves 0.
        Host.LoadScene("Main");
        Host.Frame();
        Assert.Equal("OFF", Scene.Get<Text>("Music_Text").text);
        Do("press Sound_Button_Click");
        Do("press Music_Button_Click");
        Assert.Equal("ON", Scene.Get<Text>("Sound_Text").text);
        Assert.True(Scene.Get<AudioSource>("Music").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void Language_is_picked_from_the_list_and_saved()
    {
        Scene.Game();
        // The language list opens on its button and closes once an entry is picked.
        Do("press Language_Button_Click");
        Assert.True(Active("Lang_Content"));
        // Entry 13 is Portuguese, written both as the label text and as Text1 of its localization
        // parameters.
        Do("press Change_Language 13");
        Assert.False(Active("Lang_Content"));
        Assert.Equal("pt", LocalizationManager.CurrentLanguageCode);
        Assert.Equal("Portuguese", Scene.Get<Text>("Lang_Text").text);
        Assert.Equal("Portuguese", Scene.Get<LocalizationParamsManager>("Lang_Text").values["Text1"]);
        Do("press Change_Language 14");
        Assert.Equal(13, PlayerPrefs.GetInt("Lang"));

        // English is set by hand before the reload, so the final assert shows Main restoring the
        // saved language rather than keeping the current one.
        LocalizationManager.CurrentLanguageCode = "en";
        Host.LoadScene("Main");
        Host.Frame();
        Assert.Equal("pt", LocalizationManager.CurrentLanguageCode);
    }

    [Fact]
    public void Rate_prompt_answers_never_now_and_remind()
    {
        // ShowAlert1 puts the rate prompt on top after the first frame, and Remind clears that
        // flag back to 0.
        Scene.Game(("ShowAlert1", 1));
        Assert.EndsWith("_Rate_Us_Alert", Do("wait 0"));
        Assert.EndsWith("_Main_Screen", Do("press Rate_Us_Remind_Button_Click"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAlert1"));

        Scene.Game(("ShowAlert1", 1));
        // Never saves ShowAlertNever. After a reload, the prompt is not both active and at sibling
        // index 5.
        Do("press Rate_Us_Never_Button_Click");
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAlertNever"));
        Host.LoadScene("Main");
        Assert.EndsWith("_Main_Screen", Do("wait 0.1"));
        Assert.False(Active("_Rate_Us_Alert") && Host.Find("_Rate_Us_Alert").transform.GetSiblingIndex() == 5);

        Scene.Game(("ShowAlert1", 1));
        // Now also saves ShowAlertNever and opens exactly one store page.
        Do("press Rate_Us_Now_Button_Click");
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAlertNever"));
        Assert.Contains("details?id=", Assert.Single(Host.openedUrls));
    }

    [Fact]
    public void Privacy_more_games_and_rate_links_open()
    {
        // The three links open in press order, so each list index matches one press.
        Scene.Game();
        Do("press Privacy_Link");
        Do("press More_Games_Button_Click");
        Do("press RateUsLink");
        Assert.Equal(3, Host.openedUrls.Count);
        Assert.Contains("privacy_policy", Host.openedUrls[0]);
        Assert.Contains("developer?id=", Host.openedUrls[1]);
        Assert.Contains("details?id=", Host.openedUrls[2]);
    }
}
