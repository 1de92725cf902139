/*
 * Loads Puzzle_01 through Scene.Level1 and moves tagged trigger boxes onto the player object Run
 * to check what each tag does to it and to LevelManager.insta. Meet places a thing at Here and
 * runs 0.1 s. Leave moves Run out first and then the thing, so each exit comes from Run's side.
 * Lifts gives the CarController three lifts whose clip names record what was played.
 * No_win_at_the_goal brings the Win trigger to the player after a hazard and checks that no win
 * follows.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>What the player meets in a level: pickups, lifts, surfaces, hazards, checkpoints; added to the example's Puzzle_01.</summary>
public class PlayerTests
{
    static LevelManager Level { get { return LevelManager.insta; } }
    /// <summary>
    /// Here is at y = 1, just above Run's start at y = 0.5, so a box placed there overlaps the
    /// player; Away is 20 units off along x.
    /// </summary>
    static readonly Vector3 Here = new Vector3(0, 1, 0), Away = new Vector3(20, 1, 0);

    static void Meet(GameObject thing) { thing.transform.position = Here; Host.Run(0.1f); }
    static void Leave(GameObject thing)
    {
        GameObject run = Host.Find("Run");
        // Run goes to (-20, -1, 0) for 0.1 s while the thing is still in place. The thing then
        // moves to Away, and Run returns to (0, 0.5, 0) with no frame in between, so the next Meet
        // starts from the same spot.
        run.transform.position = -Away;
        Host.Run(0.1f);
        thing.transform.position = Away;
        run.transform.position = new Vector3(0, 0.5f, 0);
    }

    /// <summary>The goal reached after a hazard: no win follows.</summary>
    static void No_win_at_the_goal(GameObject run)
    {
        // Placed relative to where the player now is, because after a hazard it may have fallen
        // away from its start.
        Host.Find("Win").transform.position = run.transform.position + Vector3.up;
        Host.Run(3);
        Assert.DoesNotContain("Win", run.GetComponent<Animator>().triggers);
        Assert.False(Host.Find("Win_Screen").activeSelf);
    }

    static GameObject[] Lifts(CarController car)
    {
        // Three lifts replace car.anim, far off at Away with their colliders disabled, so the
        // asserts see only what the car enables and plays.
        car.anim = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            car.anim[i] = new GameObject("Lift" + (i + 1));
            car.anim[i].AddComponent<Animation>();
            car.anim[i].AddComponent<BoxCollider>().enabled = false;
            car.anim[i].transform.position = Away;
        }
        return car.anim;
    }

    [Fact]
    public void Pickups_count_light_the_buttons_and_raise_the_lifts()
    {
        GameObject run = Scene.Level1();
        CarController car = run.GetComponent<CarController>();
        GameObject[] lifts = Lifts(car);
        car.particle = new GameObject("Glow1");
        car.particle1 = new GameObject("Glow2");
        car.particle.SetActive(false);
        car.particle1.SetActive(false);

        // Each pickup at Here is hidden and counted, the button turns green on the third, and the
        // first lift then has its collider enabled and clip Lift1.
        for (int i = 1; i <= 3; i++)
        {
            GameObject pickup = Scene.Box("Particle", Here);
            Host.Run(0.1f);
            Assert.False(pickup.activeSelf);
            Assert.Equal(i, Level.particleCounter);
            Assert.Equal(i == 3, Level.button.GetComponent<MeshRenderer>().sharedMaterial == Level.green);
        }
        Assert.True(lifts[0].GetComponent<BoxCollider>().enabled);
        Assert.Equal("Lift1", lifts[0].GetComponent<Animation>().clip);

        // Particle1 shows the first glow, sets isRotable1 but not isRotable, greens button1 and
        // plays Lift2. Particle2 then shows the second glow, sets isRotable and plays Lift3.
        Scene.Box("Particle1", Here);
        Host.Run(0.1f);
        Assert.True(car.particle.activeSelf && Level.isRotable1 && !Level.isRotable);
        Assert.Equal(Level.green, Level.button1.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal("Lift2", lifts[1].GetComponent<Animation>().clip);

        Scene.Box("Particle2", Here);
        Host.Run(0.1f);
        Assert.True(car.particle1.activeSelf && Level.isRotable);
        Assert.Equal("Lift3", lifts[2].GetComponent<Animation>().clip);

        for (int i = 0; i < 3; i++)
        {
            // Lift triggers are tagged AnimLift, AnimLift1 and AnimLift2. Riding one parents Run
            // to it and, within a second, plays the matching Down clip. Leaving it unparents Run.
            GameObject lift = Scene.Box(i == 0 ? "AnimLift" : "AnimLift" + i, Away);
            Meet(lift);
            Assert.Equal(lift.transform, run.transform.parent);
            Host.Run(1);
            Assert.Equal("Lift" + (i + 1) + "Down", lifts[i].GetComponent<Animation>().clip);
            Leave(lift);
            Assert.Null(run.transform.parent);
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Moving_surfaces_carry_the_player_until_it_leaves()
    {
        GameObject run = Scene.Level1();
        // A Movable platform parents the player and sets isEnter. Raising it by 2 carries Run from
        // 0.5 to 2.5 with no frame run.
        GameObject platform = Scene.Box("Movable", Away);
        Meet(platform);
        Assert.Equal(platform.transform, run.transform.parent);
        Assert.True(Level.isEnter);
        platform.transform.position += new Vector3(0, 2, 0);
        Assert.Equal(2.5f, run.transform.position.y, 3);
        Leave(platform);
        Assert.Null(run.transform.parent);
        Assert.False(Level.isEnter);

        // An animated platform: its trigger moves the player along, its solid side lets the agent walk with it.
        AnimatedObjectAgentMove rider = run.AddComponent<AnimatedObjectAgentMove>();
        rider.navAgent = run.GetComponent<AgentMove>();
        GameObject animated = Scene.Box("AnimCollide", Away);
        animated.AddComponent<BoxCollider>();
        // The NavMeshAgent is turned off first, so the assert shows the AnimCollide trigger
        // turning it back on together with isAutoMoveEnter.
        run.GetComponent<NavMeshAgent>().enabled = false;
        Meet(animated);
        Assert.True(Level.isAutoMoveEnter);
        Assert.True(run.GetComponent<NavMeshAgent>().enabled);
        Leave(animated);
        Assert.False(Level.isAutoMoveEnter);

        // A Kinematic zone makes the body kinematic while the player is inside and clears it on
        // leaving.
        GameObject zone = Scene.Box("Kinematic", Away);
        Meet(zone);
        Assert.True(run.GetComponent<Rigidbody>().isKinematic);
        Leave(zone);
        Assert.False(run.GetComponent<Rigidbody>().isKinematic);

        // A Twister turns gravity on, parents the player and sets isEnter, which leaving clears.
        GameObject twister = Scene.Box("Twister", Away);
        Meet(twister);
        Assert.True(run.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(twister.transform, run.transform.parent);
        Assert.True(Level.isEnter);
        Leave(twister);
        Assert.False(Level.isEnter);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Hazards_knock_the_player_down_and_a_blast_forbids_the_win()
    {
        GameObject run = Scene.Level1();
        // A hammer removes the NavMeshAgent and turns off the Animator and the character script.
        // The player then falls below y = 0 within a second and gets no win at the goal.
        Meet(Scene.Box("Hammer", Away));
        Assert.Null(run.GetComponent<NavMeshAgent>());
        Assert.False(run.GetComponent<Animator>().enabled);
        Assert.False(run.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().enabled);
        Host.Run(1);
        Assert.True(run.transform.position.y < 0, "fell to " + run.transform.position.y);
        No_win_at_the_goal(run);
        Assert.Empty(Host.errors);

        run = Scene.Level1();
        // A gas tank hides itself, stops the car controller and leaves an explosion that is gone
        // within a second.
        GameObject tank = Scene.Box("GasTank", Away);
        Meet(tank);
        Assert.False(tank.activeSelf);
        Assert.False(run.GetComponent<CarController>().enabled);
        Assert.NotNull(Host.Find("Explosion(Clone)"));
        Host.Run(1);
        Assert.Null(Host.Find("Explosion(Clone)"));
        No_win_at_the_goal(run);

        run = Scene.Level1();
        // A solid Container, not a trigger, stops the car and turns gravity on for the body.
        Meet(Scene.Box("Container", Away, false));
        Assert.False(run.GetComponent<CarController>().enabled);
        Assert.True(run.GetComponent<Rigidbody>().useGravity);
        No_win_at_the_goal(run);
        Assert.Empty(Host.errors);

        run = Scene.Level1();
        // The beam sits at (0, 1.4, -3), behind the player. After 0.1 s its arc ends on Run, the
        // NavMeshAgent is gone, and the non-kinematic body moves towards -z.
        LaserBeam beam = Scene.Add<LaserBeam>("Beam", new Vector3(0, 1.4f, -3));
        beam.arc = beam.gameObject.AddComponent<ArcReactor_Arc>();
        beam.arc.shapeTransforms[1] = beam.transform;
        Host.Run(0.1f);
        Assert.Equal(run.transform, beam.arc.shapeTransforms[1]);
        Assert.Null(run.GetComponent<NavMeshAgent>());
        Assert.False(run.GetComponent<Rigidbody>().isKinematic);
        Assert.True(run.GetComponent<Rigidbody>().velocity.z < 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Checkpoints_are_recorded_save_points_hide_and_the_plane_ends_walking()
    {
        GameObject run = Scene.Level1();
        // Loading the level records one checkpoint, the player's start at (0, 0.5, 0). A SavePoint
        // hides itself on contact.
        Assert.Equal(new Vector3(0, 0.5f, 0), Assert.Single(Level.checkPoints));
        GameObject save = Scene.Box("SavePoint", Away);
        Meet(save);
        Assert.False(save.activeSelf);

        // Run is first parented to a Movable, so the Plane is met while the player is carried. The
        // Plane still sets isDown on InputManager.insta and removes AgentMove.
        run.transform.parent = Scene.Box("Movable", Away).transform;
        Meet(Scene.Box("Plane", Away, false));
        Assert.True(InputManager.insta.isDown);
        Assert.Null(run.GetComponent<AgentMove>());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Level_triggers_set_the_label()
    {
        Scene.Start();
        Text label = Scene.Add<Text>("Label", Vector3.zero);
        LocalizationParamsManager values = label.gameObject.AddComponent<LocalizationParamsManager>();
        // Changer starts at Away, clear of the triggers the loop lines up at x = 0, 10, 20 and 30.
        // Both it and the triggers carry 2D colliders.
        LevelNumberChanger changer = Scene.Add<LevelNumberChanger>("Changer", Away, c => c.level_Text = label);
        changer.gameObject.AddComponent<Collider2D>();
        // Trigger, Trigger5 and Trigger21 show Level 1, 6 and 22, the tag's number plus one, as in
        // 5 + 1 = 6. The Other tag leaves the last label unchanged.
        string[] tags = { "Trigger", "Trigger5", "Trigger21", "Other" };
        for (int i = 0; i < tags.Length; i++)
        {
            GameObject trigger = new GameObject(tags[i]);
            trigger.tag = tags[i];
            trigger.AddComponent<Collider2D>().isTrigger = true;
            trigger.transform.position = new Vector3(10 * i, 0, 0);
        }
        string[] expected = { "Level 1", "Level 6", "Level 22", "Level 22" };
        for (int i = 0; i < tags.Length; i++)
        {
            changer.transform.position = new Vector3(10 * i, 0, 0);
            Host.Frame();
            Assert.Equal(expected[i], label.text);
        }
        // The label's parameters hold the word and the number apart, as T1 and T2.
        Assert.Equal("Level", values.values["T1"]);
        Assert.Equal("22", values.values["T2"]);
    }
}
