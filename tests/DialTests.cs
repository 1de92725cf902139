using UnityEngine;
using Xunit;

public class DialTests
{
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

        Scene.Drag(dial.gameObject, 100, 0, 0, -100, 0.25f);
        float raised = block.transform.localPosition.y;
        Assert.True(raised > 0.005f, "raised to " + raised);

        Scene.Drag(dial.gameObject, 100, 0, 0, -100, 2f);
        Assert.InRange(block.transform.localPosition.y, 0.015f, 0.025f);
        Assert.True(agent.agent.enabled);
        Assert.Empty(Host.errors);
    }
}
