/*
 * Builds small scenes with Scene.Start, which adds a camera and a SoundFX whose ten clips are
 * named fx0 to fx9, and checks one kind of puzzle piece per test. Tap drives the pointer over a
 * piece, and Painted makes a renderer with a named material for the asserts to read. Host.Frame or
 * Host.Run advances the engine before each check. The sound cases read which clip name the SoundFX
 * source last took. The last two tests work against the LevelManager.insta set up by Scene.Level1
 * or Scene.Level.
 */
using UnityEngine;
using Xunit;

public class PieceTests
{
    /// <summary>
    /// Player.Drag with all its numbers zero serves as a tap on the piece's screen point.
    /// </summary>
    static void Tap(GameObject go) { Player.Drag(go, 0, 0, 0, 0, 0); }

    static MeshRenderer Painted(string name, string material)
    {
        // Kept at y = -20, away from the pieces near the origin; the asserts compare against the
        // material's name or instance.
        MeshRenderer r = Scene.Add<MeshRenderer>(name, new Vector3(0, -20, 0));
        r.material = new Material(material);
        return r;
    }

    [Fact]
    public void Buttons_turn_rotation_on_and_go_green()
    {
        Scene.Start();
        Material green = new Material("Green");
        // The press piece sits at x = -5 and the puzzle piece at x = 5. Scene.Piece scales each to
        // a 4 by 4 box collider, so a tap at its centre lands on it alone.
        ButtonPress press = Scene.Piece<ButtonPress>(new Vector3(-5, 0, 0));
        press.greenMaterial = green;
        press.buttons = new[] { Painted("B1", "Red").gameObject, Painted("B2", "Red").gameObject };
        ButtonPressPuzzle puzzle = Scene.Piece<ButtonPressPuzzle>(new Vector3(5, 0, 0));
        MeshRenderer light = Painted("Light", "Red");
        light.transform.SetParent(puzzle.transform);
        puzzle.button = Painted("Fan", "Red").gameObject;
        puzzle.green = green;
        AudioSource sound = Scene.Get<AudioSource>("SoundFX");
        Host.Frame();

        // Before the press piece is tapped, tapping the puzzle leaves it unpressed and its fan
        // red.
        Tap(puzzle.gameObject);
        Assert.False(puzzle.isPress);
        Assert.Equal("Red", puzzle.button.GetComponent<MeshRenderer>().sharedMaterial.name);

        // Tapping the press piece sets isRotable, paints its buttons with the green material and
        // plays fx7.
        Tap(press.gameObject);
        Assert.True(press.isRotable);
        Assert.Equal(green, press.buttons[1].GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal("fx7", sound.clip.name);

        // With its child light now green, the same tap presses the puzzle, turns the fan green and
        // plays fx3.
        light.material = green;
        Tap(puzzle.gameObject);
        Assert.True(puzzle.isPress);
        Assert.Equal(green, puzzle.button.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal("fx3", sound.clip.name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void A_box_glows_while_held()
    {
        Scene.Start();
        BoxGlow glow = Scene.Piece<BoxGlow>(Vector3.zero);
        glow.deamTexture = new Texture();
        glow.glowTexture = new Texture();
        glow.boxes = new[] { Painted("Box1", "Box").gameObject, Painted("Box2", "Box").gameObject };
        // Holding the pointer down for half a second gives the boxes glowTexture. After release,
        // one frame brings back deamTexture.
        Host.PointerDown(Scene.ScreenPoint(glow.gameObject));
        Host.Run(0.5f);
        Assert.Equal(glow.glowTexture, glow.boxes[1].GetComponent<MeshRenderer>().material.mainTexture);
        Host.PointerUp();
        Host.Frame();
        Assert.Equal(glow.deamTexture, glow.boxes[0].GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void The_checker_goes_green_only_when_all_eight_stand_at_their_heights()
    {
        Scene.Start();
        PuzzleChecker checker = Scene.Add<PuzzleChecker>("Checker", Vector3.zero);
        checker.green = new Material("Green");
        checker.red = new Material("Red");
        checker.button = Painted("Light", "Red").gameObject;
        // The heights array holds the y each block must stand at. The wrong array holds one bad
        // value per block, such as 3.1 instead of 3.2 for block 0, and block 6 is off by only 0.05
        // (1.85 against 1.8).
        float[] heights = { 3.2f, 1.5f, 1.5f, 1.5f, 3.3f, 4, 1.8f, 3.2f }, wrong = { 3.1f, 1.3f, 1.9f, 3.2f, 1.5f, 1.5f, 1.85f, 1.5f };
        checker.objects = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            checker.objects[i] = new GameObject("Block" + i);
            checker.objects[i].transform.position = new Vector3(i, heights[i], 0);
        }
        // With all eight blocks at their heights, the light is green after one frame.
        Host.Frame();
        Assert.Equal(checker.green, checker.button.GetComponent<MeshRenderer>().sharedMaterial);
        // Each block in turn is moved wrong on its own, checked red and then put back. Any single
        // miss is shown to turn the light red, and the light goes red one frame after the move.
        for (int i = 0; i < 8; i++)
        {
            checker.objects[i].transform.position = new Vector3(i, wrong[i], 0);
            Host.Frame();
            Assert.Equal(checker.red, checker.button.GetComponent<MeshRenderer>().sharedMaterial);
            checker.objects[i].transform.position = new Vector3(i, heights[i], 0);
        }
    }

    [Fact]
    public void A_laser_hitting_its_target_enables_the_linked_colliders()
    {
        Scene.Start();
        Laser laser = Scene.Add<Laser>("Laser", new Vector3(0, 0, -5));
        // The arc's shape transforms are read to see where the beam starts and ends.
        laser.arc = laser.gameObject.AddComponent<ArcReactor_Arc>();
        BoxCollider[] linked = new BoxCollider[6];
        // Six linked colliders start disabled and are placed along +x from x = 10, off the beam's
        // path.
        for (int i = 0; i < 6; i++)
        {
            linked[i] = Scene.Add<BoxCollider>("Linked" + i, new Vector3(10 + 2 * i, 0, 0));
            linked[i].enabled = false;
        }
        laser.objBox = linked[0];
        laser.objBox1 = linked[1];
        laser.obj1box = linked[2];
        laser.obj1Box1 = linked[3];
        laser.obj1Box2 = linked[4];
        laser.obj1Box3 = linked[5];
        // The solid target sits 5 units ahead of the laser along +z and carries the tag Target.
        GameObject target = Scene.Box("Target", new Vector3(0, 0, 0), false);
        Host.Frame();
        Assert.Equal(laser.transform, laser.arc.shapeTransforms[0]);
        Assert.Equal(target.transform, laser.arc.shapeTransforms[1]);
        // Tagged Target, the target enables the first two colliders but not the third. Retagged
        // Target1 below, it enables the last four.
        Assert.True(linked[0].enabled && linked[1].enabled);
        Assert.False(linked[2].enabled);

        target.tag = "Target1";
        Host.Frame();
        Assert.True(linked[2].enabled && linked[3].enabled && linked[4].enabled && linked[5].enabled);

        // Turned 90 degrees about y, the laser faces +x, and one frame later the arc's end still
        // names the target.
        laser.transform.eulerAngles = new Vector3(0, 90, 0);
        Host.Frame();
        Assert.Equal(target.transform, laser.arc.shapeTransforms[1]);
    }

    [Fact]
    public void Wheels_and_settings_icons_turn_by_themselves()
    {
        Scene.Start();
        // _Chakkar values of 1 and 2 give 45 and 90 degrees about z in one second, which is 45
        // degrees per second per unit. With _Chakkar left unset, the object stays at 0.
        ObjectRotator slow = Scene.Add<ObjectRotator>("Slow", Vector3.zero, r => r._Chakkar = 1);
        ObjectRotator fast = Scene.Add<ObjectRotator>("Fast", Vector3.zero, r => r._Chakkar = 2);
        ObjectRotator still = Scene.Add<ObjectRotator>("Still", Vector3.zero);
        Setting_Rotate icon = Scene.Add<Setting_Rotate>("Icon", Vector3.zero);
        Host.Run(1);
        Assert.Equal(45, slow.transform.eulerAngles.z, 0);
        Assert.Equal(90, fast.transform.eulerAngles.z, 0);
        Assert.Equal(0, still.transform.eulerAngles.z);
        // The settings icon turns the other way at 45 degrees per second, so one second reads as
        // 315.
        Assert.Equal(315, icon.transform.eulerAngles.z, 0);
    }

    [Fact]
    public void A_tank_patrols_its_waypoints_and_blows_up_on_a_container()
    {
        Scene.Start();
        TankAI tank = Scene.Add<TankAI>("Tank", Vector3.zero);
        // A kinematic trigger body lets the tank meet the container's collider later on.
        tank.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        tank.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        tank.speed = 4;
        tank.minDistance = 0.1f;
        tank.explosionPrefab = Scene.Add<ParticleSystem>("Explosion", new Vector3(0, -50, 0));
        tank.wayPoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            tank.wayPoints[i] = new GameObject("Waypoint" + i);
            // The waypoints are (0,0,0), (4,0,0) and (0,0,4).
            tank.wayPoints[i].transform.position = new Vector3(i == 1 ? 4 : 0, 0, i == 2 ? 4 : 0);
        }
        tank.num = 1;
        // Starting from num = 1, at speed 4 the 4-unit leg takes about 1 s, so num reaches 2. The
        // leg from (4,0,0) to (0,0,4) is about 5.66 units, or 1.41 s, before num wraps to 0. The
        // final 4 units back to the origin take 1 s, and num returns to 1.
        Host.Run(1.2f);
        Assert.Equal(2, tank.num);
        Host.Run(1.5f);
        Assert.Equal(0, tank.num);
        Host.Run(1.2f);
        Assert.Equal(1, tank.num);

        // With random on, 300 frames are enough for num to visit each of the three indices.
        tank.random = true;
        bool[] picked = new bool[3];
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            picked[tank.num] = true;
        }
        Assert.True(picked[0] && picked[1] && picked[2]);

        // A Container at the tank's position destroys the tank, which Unity's overloaded == then
        // reports as null. It also spawns an explosion clone that is gone after 1.1 seconds.
        Scene.Box("Container", tank.transform.position);
        Host.Frame();
        Assert.True(tank == null);
        Assert.NotNull(Host.Find("Explosion(Clone)"));
        Host.Run(1.1f);
        Assert.Null(Host.Find("Explosion(Clone)"));
    }

    [Fact]
    public void The_maze_plays_its_four_clips_through_the_cycle()
    {
        Scene.Level1();
        LevelManager.insta.anim = new GameObject("Maze").AddComponent<Animation>();
        Player.Do("press AnimationPlay");
        string[] clips = { "MazeRotation", "MazeRotation1", "MazeRotation2", "MazeRotation3" };
        // No clip is set by 2.9 s. Each clip then appears within the next 0.2 s and the following
        // one 12 s later, so the four start near 3, 15, 27 and 39 seconds.
        Player.Do("wait 2.9");
        Assert.Null(LevelManager.insta.anim.clip);
        foreach (string clip in clips)
        {
            Player.Do("wait 0.2");
            Assert.Equal(clip, LevelManager.insta.anim.clip);
            Player.Do("wait 11.8");
        }
    }

    [Fact]
    public void Hammer_and_maze_animation_events_play_sounds_and_switch_the_agent()
    {
        Scene.Start();
        // Scene.Level gives a disabled LevelManager that only sets insta, plus a disabled agent
        // holding a NavMeshAgent.
        AgentMove agent = Scene.Level();
        agent.enabled = true;
        HammerSound events = Scene.Add<HammerSound>("Hammer", Vector3.zero, h => h.gameObject.AddComponent<AudioSource>());
        events.agent = agent;
        events.a = agent.agent;
        AudioSource sound = Scene.Get<AudioSource>("SoundFX");
        Host.Frame();
        // Each event plays its own SoundFX clip: hammer fx4, swish fx5 and maze rotate fx6. Maze
        // up-down plays through the hammer's own AudioSource instead.
        events.HammerSoundPlay();
        Assert.Equal("fx4", sound.clip.name);
        events.HammerSwishSoundPlay();
        Assert.Equal("fx5", sound.clip.name);
        events.MazeRotateSoundPlay();
        Assert.Equal("fx6", sound.clip.name);
        events.MazeUpDownSoundPlay();
        Assert.True(events.GetComponent<AudioSource>().isPlaying);

        // DisableNavMeshAgent leaves AgentMove on until isAutoMoveEnter is set. NavAgent_OFF and
        // NavAgent_ON switch the NavMeshAgent itself.
        events.DisableNavMeshAgent();
        Assert.True(agent.enabled);
        LevelManager.insta.isAutoMoveEnter = true;
        events.DisableNavMeshAgent();
        Assert.False(agent.enabled);
        events.EnableNavMeshAgent();
        Assert.True(agent.enabled);
        events.NavAgent_OFF();
        Assert.False(agent.agent.enabled);
        events.NavAgent_ON();
        Assert.True(agent.agent.enabled);
    }
}
