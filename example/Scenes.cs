/*
 * Builds every scene in code and registers each builder under its scene name: Main for the menu,
 * and Puzzle_01 to Puzzle_22 all sharing one level builder, so every level has the same layout.
 * Make and Ui create each object with its components and parent. The builders then fill in by hand
 * the fields a script would get from the Inspector, linking screens, texts, audio and the player
 * to GameManager, LevelManager, CarController and AgentMove. Both kinds of scene first get the
 * sound effects, ads and share objects.
 */
using System;
using System.Reflection;
using I2.Loc;
using Lean.Touch;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The host's part: builds in code what the engine's scenes would hold, scene Main (build index 0) and the levels
/// Puzzle_01 … Puzzle_22 from one level builder. Missing art is blank: clips, textures and materials with names only.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("Main", BuildMain);
        // n.ToString("00") pads to two digits: 1 gives Puzzle_01 and 22 gives Puzzle_22.
        for (int n = 1; n <= 22; n++) Host.AddScene("Puzzle_" + n.ToString("00"), BuildLevel);
    }

    static GameObject Make(string name, Transform parent, bool active = true, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // With worldPositionStays false the new child keeps its local values, so positions set
        // later are read relative to the parent.
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true, params Type[] components)
    {
        // RectTransform goes first, ahead of the caller's types: Ui("Fade", null, true, Animator,
        // Image, LevelChanger) builds from RectTransform, Animator, Image and LevelChanger.
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Make(name, parent, active, all);
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Ui(name, parent, true, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static void Common()
    {
        SoundFX fx = Make("SoundFX", null, true, typeof(AudioSource), typeof(SoundFX)).GetComponent<SoundFX>();
        fx.fx = new AudioClip[10];
        // Ten clips named fx0 to fx9, so any SoundFX index from 0 to 9 finds a clip.
        for (int i = 0; i < fx.fx.Length; i++) fx.fx[i] = new AudioClip { name = "fx" + i };
        Make("Ads", null, true, typeof(GoogleMobileAdsDemoScript));
    }

    static FBscript Share()
    {
        FBscript fb = Make("FB", null, true, typeof(FBscript)).GetComponent<FBscript>();
        fb.shareLink = "https://play.example/puzzle";
        return fb;
    }

    static void BuildMain()
    {
        Common();
        Share();
        // Player finds this object by the name Canvas and reports its last active child.
        Transform canvas = Ui("Canvas", null).transform;
        GameManager gm = Make("GameManager", null).AddComponent<GameManager>();
        // Sibling order is the drawing order: the main screen starts on top.
        gm.Exit_Screen = Ui("Exit_Screen", canvas);
        gm._Purchase_Screen = Ui("_Purchase_Screen", canvas);
        gm._Setting_Screen = Ui("_Setting_Screen", canvas);
        gm._Rate_Us_Alert = Ui("_Rate_Us_Alert", canvas);
        gm._Level_Screen = Ui("_Level_Screen", canvas);
        // Created last, so it is the last child, and Top reports _Main_Screen when the menu opens.
        gm._Main_Screen = Ui("_Main_Screen", canvas);

        Transform levels = gm._Level_Screen.transform;
        gm.content = Ui("Content", levels).GetComponent<RectTransform>();
        gm.trans = gm.content;
        gm._Lock_Levels = new GameObject[22];
        // Lock1 to Lock22 sit under Content, one for each of the 22 registered levels; each
        // carries a RawImage, which Show reports as on or off.
        for (int i = 0; i < 22; i++) gm._Lock_Levels[i] = Ui("Lock" + (i + 1), gm.content.transform, true, typeof(RawImage));
        gm._Share_Buttons = new GameObject[3];
        for (int i = 0; i < 3; i++) gm._Share_Buttons[i] = Ui("ShareButton" + (i + 1), gm.content.transform, false);

        Transform settings = gm._Setting_Screen.transform;
        gm._Sound_Button_ON_Pos = Ui("Sound_ON", settings).transform;
        gm._Sound_Button_OFF_Pos = Ui("Sound_OFF", settings).transform;
        gm._Music_Button_ON_Pos = Ui("Music_ON", settings).transform;
        gm._Music_Button_OFF_Pos = Ui("Music_OFF", settings).transform;
        // Each toggle button starts as a child of its ON position, with its label reading ON.
        gm._Sound_Button = Ui("Sound_Button", gm._Sound_Button_ON_Pos);
        Label("Sound_Text", gm._Sound_Button.transform, "ON");
        gm._Music_Button = Ui("Music_Button", gm._Music_Button_ON_Pos);
        Label("Music_Text", gm._Music_Button.transform, "ON");
        gm.Lang_Content = Ui("Lang_Content", settings, false);
        gm.lang_Text = Label("Lang_Text", settings, "English");
        gm.lang_Text.gameObject.AddComponent<LocalizationParamsManager>();

        gm._Sound = Make("Sound", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
        gm._Music = Make("Music", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
        gm._Music.Play();
    }

    static void BuildLevel()
    {
        Common();
        FBscript fb = Share();
        Make("InputManager", null, true, typeof(InputManager));

        GameObject cam = Make("Main Camera", null, true, typeof(Camera), typeof(CameraController), typeof(LeanCameraZoom));
        // The MainCamera tag lets Camera.main find this camera; without it, Player's Drag returns
        // at once.
        cam.tag = "MainCamera";
        // Halfway along the blocks, which run from x 0 to x 8, and 10 units in front of them.
        cam.transform.position = new Vector3(4, 3, -10);
        // _lerpRate is private, so it is set by reflection, and this string must match the field's
        // name in CameraController.
        typeof(CameraController).GetField("_lerpRate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cam.GetComponent<CameraController>(), 0.2f);

        Transform canvas = Ui("Canvas", null).transform;
        GameObject hud = Ui("HUD", canvas);
        LevelManager lm = Make("LevelManager", null).AddComponent<LevelManager>();
        lm.zoom = cam.GetComponent<LeanCameraZoom>();
        lm.puzzleCam = cam.GetComponent<Camera>();
        lm.zoomValue = new[] { 60, 45, 75 };
        lm.fb = fb;
        lm._Countdown_Text = Label("Countdown", hud.transform, "05:00");
        lm._Fill_Bar = Ui("Fill_Bar", hud.transform, true, typeof(Image)).GetComponent<Image>();
        lm.Extra_Time = Ui("Extra_Time", hud.transform);
        Text levelText = Label("Level_Text", hud.transform, "LEVEL");
        levelText.gameObject.AddComponent<LocalizationParamsManager>();

        GameObject win = Ui("Win_Screen", canvas, false);
        lm._Share_Alert = Ui("Share_Alert", canvas, false);
        lm.__TimeOut_Alert = Ui("TimeOut_Alert", canvas, false);
        // Index 0 is the ad button and index 1 the share button, both under the timeout alert.
        lm._Button = new[] { Ui("Ad_Button", lm.__TimeOut_Alert.transform), Ui("Share_Button", lm.__TimeOut_Alert.transform) };
        lm.ad_Text = Ui("Ad_Text", lm.__TimeOut_Alert.transform, false);
        lm.share_Text = Ui("Share_Text", lm.__TimeOut_Alert.transform, false);
        lm._Extra_Time_ADD_Alert = Ui("Extra_Time_Alert", canvas, false);
        lm.gameOver = Ui("Game_Over", canvas, false);

        LevelChanger changer = Ui("Fade", null, true, typeof(Animator), typeof(Image), typeof(LevelChanger)).GetComponent<LevelChanger>();
        changer.animator = changer.GetComponent<Animator>();
        changer.img = changer.GetComponent<Image>();

        lm.green = new Material("Green");
        lm.button = Make("Button", null, true, typeof(MeshRenderer));
        // The setter stores Red as the shared material, so Show prints Red until some script reads
        // material, which swaps in a copy named "Red (Instance)".
        lm.button.GetComponent<MeshRenderer>().material = new Material("Red");
        lm.button1 = Make("Button1", null, true, typeof(MeshRenderer));
        lm.button1.GetComponent<MeshRenderer>().material = new Material("Red");
        lm._Sound = Make("Sound", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
        lm._Music = Make("Music", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
        lm._Music.Play();

        // A row of ground blocks on layer Box, each with its walk point on top.
        GameObject[] blocks = new GameObject[5];
        // Five blocks at x 0, 2, 4, 6 and 8, each 1.8 wide, leave gaps of 0.2 between them; their
        // tops lie at y 0.5.
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i] = Make("Block" + (i + 1), null, true, typeof(BoxCollider));
            blocks[i].layer = LayerMask.NameToLayer("Box");
            blocks[i].transform.position = new Vector3(2 * i, 0, 0);
            blocks[i].transform.localScale = new Vector3(1.8f, 1, 1.8f);
            Make("Point", blocks[i].transform).transform.localPosition = new Vector3(0, 0.5f, 0);
        }
        GameObject checkPoint = Make("CheckPoint", null, true, typeof(BoxCollider));
        checkPoint.tag = "CheckPoint";
        // Same spot as the player's start position, on top of the first block.
        checkPoint.transform.position = new Vector3(0, 0.5f, 0);
        GameObject goal = Make("Win", null, true, typeof(BoxCollider));
        goal.tag = "Win";
        // A trigger, so the player passes into the goal instead of being stopped by it; it floats
        // over the fifth block at x 8.
        goal.GetComponent<BoxCollider>().isTrigger = true;
        goal.transform.position = new Vector3(8, 1, 0);

        GameObject run = Make("Run", null, true, typeof(NavMeshAgent), typeof(ThirdPersonCharacter), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(BoxCollider), typeof(CarController), typeof(AgentMove));
        run.tag = "Player";
        run.transform.position = new Vector3(0, 0.5f, 0);
        BoxCollider body = run.GetComponent<BoxCollider>();
        // A box 1.8 high centered 0.9 up spans from the object's origin to 1.8 above it.
        body.center = new Vector3(0, 0.9f, 0);
        body.size = new Vector3(0.5f, 1.8f, 0.5f);
        run.GetComponent<AudioSource>().clip = new AudioClip { name = "footsteps" };
        // With gravity off and rotation frozen, the Rigidbody neither pulls the body down nor
        // turns it.
        run.GetComponent<Rigidbody>().useGravity = false;
        run.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        CarController car = run.GetComponent<CarController>();
        car._Win_Screen = win;
        car.level_text = levelText;
        car.anim = new GameObject[0];
        car.explosionPrefab = Make("Explosion", null, false, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        AgentMove move = run.GetComponent<AgentMove>();
        move.character = run.GetComponent<ThirdPersonCharacter>();
        move.particle = Make("Marker", null, false);
        move.crossSign = Make("Cross_Sign", null, false);

        lm._player = car;
        lm.player = run;
        // The only entry is the footsteps source on the player.
        lm._Sources = new[] { run.GetComponent<AudioSource>() };
    }
}
