using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The tests' own small scenes: a camera looking down +z from z = -10, and the pointer driven as a player would.</summary>
public static class Scene
{
    public static Camera Start()
    {
        Host.Reset();
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        SoundFX fx = Add<SoundFX>("SoundFX", Vector3.zero, s => s.gameObject.AddComponent<AudioSource>());
        fx.fx = new AudioClip[10];
        for (int i = 0; i < 10; i++) fx.fx[i] = new AudioClip { name = "fx" + i };
        return cam.AddComponent<Camera>();
    }

    /// <summary>The example's scenes, from a fresh engine whose saved values are the given ones; starts in scene Main.</summary>
    public static void Game(params (string key, int value)[] saved)
    {
        Host.Reset();
        foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
        Scenes.Register();
        Host.LoadScene("Main");
        Host.Frame();
    }

    /// <summary>The example's Puzzle_01, picked from the menu.</summary>
    public static GameObject Level1(params (string key, int value)[] saved)
    {
        Game(saved);
        Player.Do("press Select_Level 0");
        return Host.Find("Run");
    }

    /// <summary>A box collider with a tag, a trigger or not.</summary>
    public static GameObject Box(string tag, Vector3 position, bool trigger = true)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        go.transform.position = position;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }

    public static T Add<T>(string name, Vector3 position, Action<T> setup = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        T c = go.AddComponent<T>();
        setup?.Invoke(c);
        return c;
    }

    /// <summary>A LevelManager that only answers LevelManager.insta (it does not start), and an agent whose flags the pieces set.</summary>
    public static AgentMove Level()
    {
        LevelManager level = Add<LevelManager>("LevelManager", Vector3.zero);
        level.enabled = false;
        LevelManager.insta = level;
        AgentMove agent = Add<AgentMove>("Run", Vector3.zero);
        agent.enabled = false;
        agent.agent = agent.gameObject.AddComponent<NavMeshAgent>();
        return agent;
    }

    /// <summary>Sets a field the scene would have set, where the type has it.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field)?.SetValue(target, value);
    }

    /// <summary>A piece the pointer can grab: a big box collider and an audio source.</summary>
    public static T Piece<T>(Vector3 position) where T : MonoBehaviour
    {
        T piece = Add<T>(typeof(T).Name, position);
        piece.gameObject.AddComponent<BoxCollider>();
        piece.gameObject.AddComponent<AudioSource>();
        piece.transform.localScale = new Vector3(4, 4, 1);
        return piece;
    }

    public static Vector2 ScreenPoint(GameObject go, float dx = 0, float dy = 0)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
        return new Vector2(p.x + dx, p.y + dy);
    }
}
