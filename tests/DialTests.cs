/*
 * Checks how the dial pieces react to circular drags: what they raise, lower or turn, how a shut
 * gate holds them, and that a fresh grab does not make them jump. Every test restarts the scene
 * with Scene.Start and wires a dial through its fields, or through Scene.Set by field name. It
 * runs one Host.Frame before any drag and ends by requiring Host.errors to be empty. A clockwise
 * turn presses at offset (100, 0) from the dial and moves by (0, −100); a counterclockwise one
 * moves by (0, 100).
 */
using UnityEngine;
using Xunit;

public class DialTests
{
    /// <summary>
    /// Builds a dial of type T at the world origin with a box collider, an AudioSource and a 4 by 4
    /// by 1 scale; the caller wires its agent and objects afterwards.
    /// </summary>
    static T Dial<T>(AgentMove agent) where T : MonoBehaviour
    {
        T dial = Scene.Add<T>("Dial", Vector3.zero);
        dial.gameObject.AddComponent<BoxCollider>();
        dial.transform.localScale = new Vector3(4, 4, 1);
        dial.gameObject.AddComponent<AudioSource>();
        return dial;
    }

    [Fact]
    public void Rotator_turned_clockwise_raises_its_object_within_the_clamp()
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        Rotator dial = Dial<Rotator>(agent);
        GameObject block = new GameObject("Block");
        dial.navAgent = agent;
        dial.movableObj = block;
        dial.clampValue = new float[] { 0, 0.02f };
        dial.heightValue = 0.05f;
        Host.Frame();

        // A quarter-second clockwise sweep only has to lift the block past 0.005, short of any
        // limit.
        Player.Drag(dial.gameObject, 100, 0, 0, -100, 0.25f);
        float raised = block.transform.localPosition.y;
        Assert.True(raised > 0.005f, "raised to " + raised);

        // The 2 s sweep turns far enough to pin the block at the 0.02 top of the clamp, give or
        // take 0.005, and the agent must be enabled once the drag is over.
        Player.Drag(dial.gameObject, 100, 0, 0, -100, 2f);
        Assert.InRange(block.transform.localPosition.y, 0.015f, 0.025f);
        Assert.True(agent.agent.enabled);
        Assert.Empty(Host.errors);
    }
}

public class DialFamilyTests
{
    /// <summary>
    /// The sign of the vertical move picks the direction, and seconds sets how long the same path
    /// takes.
    /// </summary>
    static void Turn(MonoBehaviour dial, bool clockwise, float seconds = 0.5f)
    {
        Player.Drag(dial.gameObject, 100, 0, 0, clockwise ? -100 : 100, seconds);
    }

    /// <summary>
    /// Unlike the generic helper above, the AudioSource is on the GameObject before the dial
    /// component is added, and the type is only known at run time, hence the cast.
    /// </summary>
    static MonoBehaviour Dial(System.Type type)
    {
        MonoBehaviour dial = (MonoBehaviour)Scene.Add<AudioSource>("Dial", Vector3.zero).gameObject.AddComponent(type);
        dial.gameObject.AddComponent<BoxCollider>();
        dial.transform.localScale = new Vector3(4, 4, 1);
        return dial;
    }

    /// <summary>
    /// Any axis other than 'x' or 'y' reads z.
    /// </summary>
    static float Along(GameObject go, char axis)
    {
        Vector3 p = go.transform.localPosition;
        return axis == 'x' ? p.x : axis == 'y' ? p.y : p.z;
    }

    [Theory]
    [InlineData(typeof(RotateOn), 'y')]
    [InlineData(typeof(RotateOn1), 'y')]
    [InlineData(typeof(RotatorOn3), 'y')]
    [InlineData(typeof(PressRotator), 'y')]
    [InlineData(typeof(Puzzle10Rotator), 'y')]
    [InlineData(typeof(RotatorX), 'x')]
    [InlineData(typeof(BigFanRotator), 'z')]
    [InlineData(typeof(MazeRotation), 'y')]
    public void A_dial_raises_one_way_lowers_the_other_and_holds_while_its_gate_is_shut(System.Type type, char axis)
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        MonoBehaviour dial = Dial(type);
        // The turned object starts at (2, 0, 0), so a MazeRotation turn shows up as a change of
        // its world position at the end.
        GameObject movable = new GameObject("Movable"), turned = new GameObject("Turned");
        turned.transform.position = new Vector3(2, 0, 0);
        Scene.Set(dial, "navAgent", agent);
        Scene.Set(dial, "movableObj", movable);
        Scene.Set(dial, "rotateObj", turned);
        Scene.Set(dial, "clampValue", new float[] { -1, 1 });
        Scene.Set(dial, "heightValue", 0.05f);
        // Both singletons exist for every row, whichever gate the type reads.
        ButtonPressPuzzle.instance = Scene.Add<ButtonPressPuzzle>("Press", Vector3.zero);
        ButtonPress.insta = Scene.Add<ButtonPress>("Button", Vector3.zero);
        Host.Frame();

        // Only the five gated types are first turned with every gate shut, and their movable must
        // stay at exactly 0.
        bool gated = type != typeof(RotatorX) && type != typeof(BigFanRotator) && type != typeof(MazeRotation);
        if (gated)
        {
            Turn(dial, true);
            Assert.Equal(0, Along(movable, axis));
        }
        // Each line is true, or 3, only for its own type, so exactly one gate opens; for
        // RotatorOn3 the gate is a particle count of 3.
        LevelManager.insta.isRotable = type == typeof(RotateOn);
        LevelManager.insta.isRotable1 = type == typeof(RotateOn1);
        LevelManager.insta.particleCounter = type == typeof(RotatorOn3) ? 3 : 0;
        ButtonPressPuzzle.instance.isPress = type == typeof(PressRotator);
        ButtonPress.insta.isRotable = type == typeof(Puzzle10Rotator);

        Turn(dial, true);
        float raised = Along(movable, axis);
        // With a clamp of −1 to 1, the raise must be real (over 0.001) and no more than the upper
        // clamp plus 0.01.
        Assert.True(raised > 0.001f && raised <= 1.01f, "raised to " + raised);
        Turn(dial, false);
        // The counterclockwise turn must bring it down by more than 0.001.
        Assert.True(Along(movable, axis) < raised - 0.001f, "lowered to " + Along(movable, axis));
        if (type == typeof(MazeRotation)) Assert.NotEqual(new Vector3(2, 0, 0), turned.transform.position);
        Assert.True(agent.agent.enabled);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(typeof(Rotator))]
    [InlineData(typeof(RotateOn))]
    [InlineData(typeof(RotateOn1))]
    [InlineData(typeof(RotatorOn3))]
    [InlineData(typeof(RotatorRot))]
    [InlineData(typeof(PressRotator))]
    [InlineData(typeof(Puzzle10Rotator))]
    [InlineData(typeof(MazeRotation))]
    [InlineData(typeof(LaserRotate))]
    [InlineData(typeof(LaserRotate1))]
    [InlineData(typeof(BigFanRotator))]
    [InlineData(typeof(RotatorX))]
    [InlineData(typeof(SingleRotate))]
    [InlineData(typeof(MultiRotate))]
    [InlineData(typeof(MultiRotate1))]
    public void A_turned_dial_grabbed_again_elsewhere_stays_where_it_is(System.Type type)
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        Scene.Add<InputManager>("Input", Vector3.zero);
        ButtonPressPuzzle.instance = Scene.Add<ButtonPressPuzzle>("Press", Vector3.zero);
        ButtonPress.insta = Scene.Add<ButtonPress>("Button", Vector3.zero);
        MonoBehaviour dial = Dial(type);
        // One fresh object per name in the list, set the same way for every type in the theory.
        foreach (string part in new[] { "movableObj", "rotateObj", "rotateObj1", "rotateObj2", "chakkar", "chakkar1", "rotableObj", "rotableObj1", "rotableObj2" })
            Scene.Set(dial, part, new GameObject(part));
        Scene.Set(dial, "navAgent", agent);
        Scene.Set(dial, "clampValue", new float[] { -1, 1 });
        Host.Frame();

        Turn(dial, true);
        float z = dial.transform.eulerAngles.z;
        Assert.InRange(z, 45, 135);
        // The second press lands 100 above the centre, a quarter turn away from the first grab at
        // the right, and moves straight outward, so it adds no angle. A dial that snapped to the
        // pointer's angle would jump here; the angle must match to one decimal place.
        Player.Drag(dial.gameObject, 0, 100, 0, 100, 0.1f);
        Assert.Equal(z, dial.transform.eulerAngles.z, 1);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void A_handle_turned_back_across_zero_turns_its_parts_back()
    {
        Scene.Start();
        LaserRotate1 laser1 = Scene.Piece<LaserRotate1>(Vector3.zero);
        laser1.rotateObj = new GameObject("A");
        laser1.rotateObj1 = new GameObject("B");
        laser1.chakkar = new GameObject("C");
        laser1.heightValue = laser1.heightValue1 = 0.5f;
        Host.Frame();

        // One frame's turn takes the handle from 0 to just under 360.
        Player.Drag(laser1.gameObject, 100, 0, 100, 2, Time.deltaTime);
        // The handle goes slightly below 0 and reads back as a wrapped angle between 350 and 360.
        Assert.InRange(laser1.transform.localEulerAngles.z, 350, 360);
        // Its parts must follow it backwards: 300 to 359.9 admits a small turn below zero, wrapped
        // near 360, but rejects 0, which is what an unmoved part would read.
        Assert.InRange(laser1.rotateObj.transform.localEulerAngles.y, 300, 359.9f);
        Assert.InRange(laser1.rotateObj1.transform.localEulerAngles.y, 300, 359.9f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Dials_turn_their_parts()
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        InputManager input = Scene.Add<InputManager>("Input", Vector3.zero);
        GameObject a = new GameObject("A"), b = new GameObject("B"), c = new GameObject("C"), d = new GameObject("D"), e = new GameObject("E");

        RotatorRot rotatorRot = Scene.Piece<RotatorRot>(new Vector3(-5, 2, 0));
        rotatorRot.navAgent = agent;
        rotatorRot.rotateObj = a;
        rotatorRot.clampValue = new float[] { 0, 30 };
        rotatorRot.heightValue = 0.5f;
        SingleRotate single = Scene.Piece<SingleRotate>(new Vector3(0, 2, 0));
        single.rotateObj = b;
        MultiRotate multi = Scene.Piece<MultiRotate>(new Vector3(5, 2, 0));
        multi.navAgent = agent;
        multi.rotableObj = c;
        multi.chakkar = d;
        multi.rotableObj1 = e;
        multi.heightValue = 1;
        Host.Frame();

        Turn(rotatorRot, true, 2);
        // A 2 s clockwise turn must leave part A's local y between 1 and the 30 clamp plus 0.01;
        // the shorter turn back must then bring it lower.
        Assert.InRange(a.transform.localEulerAngles.y, 1, 30.01f);
        float y = a.transform.localEulerAngles.y;
        Turn(rotatorRot, false);
        Assert.True(a.transform.localEulerAngles.y < y);

        Turn(single, true);
        // SingleRotate's part copies the dial's whole local rotation, which one clockwise turn
        // brings to 80 to 100 degrees about z.
        Assert.Equal(single.transform.localEulerAngles, b.transform.localEulerAngles);
        Assert.InRange(b.transform.localEulerAngles.z, 80, 100);

        LevelManager.insta.isEnter = true;
        Turn(multi, true);
        // The chakkar part mirrors the dial about z: a dial at 90 degrees leaves it at 270, to one
        // decimal place.
        Assert.Equal(360 - multi.transform.localEulerAngles.z, d.transform.localEulerAngles.z, 1);
        Assert.NotEqual(Vector3.zero, c.transform.localEulerAngles);
        Assert.NotEqual(Vector3.zero, e.transform.localEulerAngles);
        Assert.True(agent.agent.enabled);
        // With input.isDown set, the next turn must leave the agent disabled, whereas the turn
        // before left it enabled.
        input.isDown = true;
        Turn(multi, false);
        Assert.False(agent.agent.enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Linked_dials_turn_their_wheels_and_lasers()
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        GameObject[] parts = new GameObject[9];
        for (int i = 0; i < parts.Length; i++) parts[i] = new GameObject("Part" + i);

        MultiRotate1 multi = Scene.Piece<MultiRotate1>(new Vector3(-5, 2, 0));
        multi.rotateObj = parts[0];
        multi.rotableObj1 = parts[1];
        multi.rotableObj2 = parts[2];
        LaserRotate laser = Scene.Piece<LaserRotate>(new Vector3(0, 2, 0));
        laser.rotateObj = parts[3];
        laser.rotateObj1 = parts[4];
        laser.rotateObj2 = parts[5];
        laser.chakkar = parts[6];
        laser.chakkar1 = parts[7];
        laser.heightValue = laser.heightValue1 = laser.heightValue2 = 0.5f;
        LaserRotate1 laser1 = Scene.Piece<LaserRotate1>(new Vector3(5, 2, 0));
        laser1.rotateObj = parts[8];
        // Parts 4 and 6 are shared by LaserRotate and LaserRotate1, so the later LaserRotate1 turn
        // shows which dial drives them last.
        laser1.rotateObj1 = parts[4];
        laser1.chakkar = parts[6];
        laser1.heightValue = laser1.heightValue1 = 0.5f;
        Host.Frame();

        Turn(multi, true);
        Assert.Equal(multi.transform.localEulerAngles, parts[0].transform.localEulerAngles);
        // rotableObj1 is compared in world angles, not local ones, against the dial's local
        // angles.
        Assert.Equal(multi.transform.localEulerAngles, parts[1].transform.eulerAngles);
        // rotableObj2 mirrors the dial about z, as chakkar does on MultiRotate.
        Assert.Equal(360 - multi.transform.localEulerAngles.z, parts[2].transform.localEulerAngles.z, 1);

        Turn(laser, true);
        Assert.Equal(laser.transform.localEulerAngles, parts[6].transform.localEulerAngles);
        Assert.Equal(laser.transform.localEulerAngles, parts[7].transform.localEulerAngles);
        Assert.True(parts[3].transform.localEulerAngles.y > 1 && parts[5].transform.localEulerAngles.y > 1);

        // Part 4's y after the LaserRotate turn, kept to show that the LaserRotate1 turn changes
        // it again; shared part 6 must then match LaserRotate1.
        float y = parts[4].transform.localEulerAngles.y;
        Turn(laser1, true);
        Assert.Equal(laser1.transform.localEulerAngles, parts[6].transform.localEulerAngles);
        Assert.True(parts[8].transform.localEulerAngles.y > 1 && parts[4].transform.localEulerAngles.y != y);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Y_dials_turn_about_the_vertical_within_their_range()
    {
        Scene.Start();
        AgentMove agent = Scene.Level();
        YRotate yRotate = Scene.Piece<YRotate>(new Vector3(-3, 0, 0));
        yRotate.navAgent = agent;
        yRotate.transform.localScale = new Vector3(4, 4, 4);
        Rotate3 rotate3 = Scene.Piece<Rotate3>(new Vector3(3, 0, 0));
        Host.Frame();

        LevelManager.insta.isEnter = true;
        Turn(yRotate, true, 3);
        float y = yRotate.transform.eulerAngles.y;
        // After 3 s clockwise, YRotate's world y must show a real turn of at most 180 degrees.
        Assert.InRange(y, 1, 180);
        Assert.True(agent.agent.enabled);
        Turn(yRotate, false, 3);
        // The upper bound y − 1 demands a real turn back, and a floor of 0 rejects the near-360
        // reading that a turn back past zero would wrap to.
        Assert.InRange(yRotate.transform.eulerAngles.y, 0, y - 1);

        Player.Drag(rotate3.gameObject, 0, 100, -100, 0, 0.5f);
        float turned = rotate3.transform.eulerAngles.y;
        Assert.NotEqual(0, turned);
        // Rotate3 may turn about world y only, so its x must stay 0 to three decimals.
        Assert.Equal(0, rotate3.transform.eulerAngles.x, 3);
        // Pressed again anywhere, it starts from where it is.
        Player.Drag(rotate3.gameObject, 50, 50, 50, 50, 0.1f);
        Assert.Equal(turned, rotate3.transform.eulerAngles.y, 1);
        Assert.Empty(Host.errors);
    }
}
