/*
 * Drags movable blocks along one axis with simulated pointer input and checks where they stop. The
 * first theory moves the pointer by hand over 120 frames, so on any frame it can catch the fx0
 * sound playing or the agent disabled. The second uses Player.Drag on a block set inside a moved
 * and scaled parent. Both set fields by name and compare the final coordinate to two decimals.
 */
using System;
using UnityEngine;
using Xunit;

public class DragTests
{
    static int Axis(char axis) { return axis == 'x' ? 0 : axis == 'y' ? 1 : 2; }
    static float Along(Vector3 v, char axis) { return axis == 'x' ? v.x : axis == 'y' ? v.y : v.z; }

    static void Start(char axis)
    {
        Camera cam = Scene.Start();
        if (axis == 'z')
        {
            // Looking down, the screen's up is the world's +z.
            cam.transform.position = new Vector3(0, 10, 0);
            cam.transform.eulerAngles = new Vector3(90, 0, 0);
        }
    }

    [Theory]
    [InlineData(typeof(Movable_1), 'y', 0, "", 0, 600, "0,2", 2)]
    [InlineData(typeof(Movable_X), 'x', 0, "", 1200, 0, "-1,1", 1)]
    [InlineData(typeof(Movable_Z), 'z', 0, "", 0, 1200, "-1,1", 1)]
    [InlineData(typeof(MoveBlock), 'y', 0, "", 0, 600, "0,0.9525", 0.9525)]
    [InlineData(typeof(MouseDraggX1), 'x', 5, "z1:1 z2:0", -1200, 0, "", -2.09)]
    [InlineData(typeof(MouseDraggX1), 'x', 3, "z1:-1 z2:-5", 0, 0, "", -1.6)]
    [InlineData(typeof(MouseDraggX2), 'x', 0, "z1:0 z2:1", -1200, 0, "", -2.8)]
    [InlineData(typeof(MouseDraggX3), 'x', 9, "z1:-5 z2:1", -1200, 0, "", 4.46)]
    [InlineData(typeof(MouseDraggZ1), 'z', -8, "x1:-7 x2:-2 x3:5", 0, 1200, "", -4.4)]
    [InlineData(typeof(MouseDraggZ2), 'z', 0, "x1:5 x2:0 x3:3", 0, -1200, "", -4.37)]
    public void A_block_follows_the_pointer_along_its_axis_within_its_limits(Type type, char axis, float start, string blocks, float dx, float dy, string clamp, float limit)
    {
        Start(axis);
        AgentMove agent = Scene.Level();
        float[] at = new float[3];
        at[Axis(axis)] = start;
        MonoBehaviour piece = (MonoBehaviour)Scene.Add<BoxCollider>(type.Name, new Vector3(at[0], at[1], at[2])).gameObject.AddComponent(type);
        piece.transform.localScale = new Vector3(2, 2, 2);
        Scene.Set(piece, "navAgent", agent);
        // Rows with an empty clamp string get a two-element array of zeros; those are exactly the
        // rows that name blocks.
        Scene.Set(piece, "clampValue", clamp == "" ? new float[2] : Array.ConvertAll(clamp.Split(','), float.Parse));
        // Each "name:value" entry makes an object of that name, placed on x if the name starts
        // with 'x' and on z otherwise, and stores it in the same-named field; "x1:-7" puts an
        // object at (-7, 0, 0) into x1.
        foreach (string named in blocks.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = named.Split(':');
            GameObject block = new GameObject(kv[0]);
            block.transform.position = kv[0][0] == 'x' ? new Vector3(float.Parse(kv[1]), 0, 0) : new Vector3(0, 0, float.Parse(kv[1]));
            Scene.Set(piece, kv[0], block);
        }
        AudioSource sound = Scene.Get<AudioSource>("SoundFX");
        Host.Frame();
        LevelManager.insta.isEnter = true;

        Vector2 from = Scene.ScreenPoint(piece.gameObject);
        Host.PointerDown(from);
        Host.Frame();
        bool sounded = false, paused = false;
        // Each frame moves the pointer 1/120 of the drag, so the 600 row rises 5 a frame; sounded
        // and paused only ever turn true, so one frame is enough to set each.
        for (int i = 1; i <= 120; i++)
        {
            Host.PointerMove(new Vector2(from.x + dx * i / 120, from.y + dy * i / 120));
            Host.Frame();
            sounded |= sound.isPlaying && sound.clip.name == "fx0";
            paused |= !agent.agent.enabled;
        }
        Host.PointerUp();
        Host.Frame();

        Assert.Equal(limit, Along(piece.transform.position, axis), 2);
        Assert.True(sounded);
        Assert.True(paused);
        Assert.True(agent.agent.enabled);
        Assert.False(sound.isPlaying);
        Assert.Empty(Host.errors);
    }

    [Theory]
    [InlineData(typeof(Movable_1), 'y', 0, 600, "0,2", 2)]
    [InlineData(typeof(Movable_X), 'x', 1200, 0, "-1,1", 1)]
    [InlineData(typeof(Movable_Z), 'z', 0, 1200, "-1,1", 1)]
    [InlineData(typeof(MoveBlock), 'y', 0, 600, "0,0.9525", 0.9525)]
    public void A_block_off_the_origin_in_a_moved_scaled_parent_keeps_to_its_track(Type type, char axis, float dx, float dy, string clamp, float limit)
    {
        Start(axis);
        AgentMove agent = Scene.Level();
        GameObject parent = new GameObject("Parent");
        parent.transform.position = new Vector3(0.5f, 0.5f, 0.5f);
        parent.transform.localScale = new Vector3(2, 2, 2);
        // Off-axis local coordinates of 0.25 in a parent at 0.5 with a scale of 2 put the block at
        // world 0.5 + 2 × 0.25 = 1, the value the off-axis checks expect after the drag.
        float[] at = { 0.25f, 0.25f, 0.25f };
        at[Axis(axis)] = 0;
        MonoBehaviour piece = (MonoBehaviour)Scene.Add<BoxCollider>(type.Name, Vector3.zero).gameObject.AddComponent(type);
        // With false, the parent keeps the local values, so the local position below is measured
        // in the parent's units.
        piece.transform.SetParent(parent.transform, false);
        piece.transform.localPosition = new Vector3(at[0], at[1], at[2]);
        Scene.Set(piece, "navAgent", agent);
        Scene.Set(piece, "clampValue", Array.ConvertAll(clamp.Split(','), float.Parse));
        Host.Frame();

        Player.Drag(piece.gameObject, 0, 0, dx, dy, 2);

        // MoveBlock's limits are in its parent's units, the others' in the world's.
        Assert.Equal(limit, Along(type == typeof(MoveBlock) ? piece.transform.localPosition : piece.transform.position, axis), 2);
        foreach (char other in "xyz")
            if (other != axis) Assert.Equal(1, Along(piece.transform.position, other), 2);
        Assert.Empty(Host.errors);
    }
}
