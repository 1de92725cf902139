/*
 * Runs one typed action per call and returns the text to print. press calls a behaviour's public
 * method by name, and tap and drag walk a pointer over an object's screen point frame by frame.
 * wait runs the game, show describes one object, and quit ends the loop. After every action except
 * quit and an unknown one, the reply ends with the active scene and the canvas child drawn on top.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The player's actions, one a line; each returns what the screen shows after it.</summary>
public static class Player
{
    public static string Do(string line)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        StringBuilder output = new StringBuilder();
        // Looked up before the action, so a null here means no canvas existed yet, and one more
        // frame must run before Top can see the new scene.
        GameObject canvas = GameObject.Find("Canvas");
        switch (a[0])
        {
            case "press":
                // "press Play" calls a Play with no parameters; "press Level 3" calls a Level that
                // takes one int and passes it 3.
                if (!Press(a[1], a.Length > 2 ? int.Parse(a[2]) : (int?)null)) output.AppendLine("no button " + a[1] + " here");
                Host.Frame();
                break;
            case "tap":
                Drag(Host.Find(a[1]), 0, 0, 0, 0, 0);
                break;
            case "drag":
                Drag(Host.Find(a[1]), F(a[2]), F(a[3]), F(a[4]), F(a[5]), 0.5f);
                break;
            case "wait":
                Host.Run(F(a[1]));
                break;
            case "show":
                output.AppendLine(Show(string.Join(" ", a, 1, a.Length - 1)));
                break;
            case "quit":
                Host.quit = true;
                return "bye";
            default:
                return "unknown action: " + a[0];
        }
        // A scene loaded by the action starts in the next frame.
        if (canvas == null) Host.Frame();
        output.Append("[" + SceneManager.GetActiveScene().name + "] on top: " + Top());
        return output.ToString();
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // A UI button: calls that public method on the scene's behaviour that has it.
    static bool Press(string method, int? arg)
    {
        foreach (MonoBehaviour b in Host.Behaviours())
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m == null || !b.gameObject.activeInHierarchy || m.GetParameters().Length != (arg.HasValue ? 1 : 0)) continue;
            // An exception thrown by the called method still counts the press as done; it is kept
            // in Host.errors, which makes Program exit with 1 at the end.
            try { m.Invoke(b, arg.HasValue ? new object[] { arg.Value } : null); }
            catch (TargetInvocationException e) { Host.errors.Add(e.InnerException); Debug.LogException(e.InnerException); }
            return true;
        }
        return false;
    }

    /// <summary>Pointer down at the object's screen point plus (x1, y1), moved in steps to plus (x2, y2), released.</summary>
    public static void Drag(GameObject go, float x1, float y1, float x2, float y2, float seconds)
    {
        if (go == null || Camera.main == null) return;
        Vector3 at = Camera.main.WorldToScreenPoint(go.transform.position);
        Host.PointerDown(new Vector2(at.x + x1, at.y + y1));
        Host.Frame();
        // One move per frame for the given time, and at least one: 0.5 s at a deltaTime of 0.02
        // gives 25 moves, while a tap's 0 s gives 1.
        int steps = Math.Max(1, (int)(seconds / Time.deltaTime));
        for (int i = 1; i <= steps; i++)
        {
            // Moves in a straight line; step i lies i/steps of the way, so the last step lands
            // exactly on (x2, y2).
            Host.PointerMove(new Vector2(at.x + x1 + (x2 - x1) * i / steps, at.y + y1 + (y2 - y1) * i / steps));
            Host.Frame();
        }
        Host.PointerUp();
        Host.Frame();
    }

    /// <summary>The last active child of the scene's canvas.</summary>
    public static string Top()
    {
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas == null) return "-";
        // Walks from the last child down, because later siblings draw over earlier ones; it checks
        // activeSelf, not the parent chain.
        for (int i = canvas.transform.childCount - 1; i >= 0; i--)
            if (canvas.transform.GetChild(i).gameObject.activeSelf) return canvas.transform.GetChild(i).name;
        return "-";
    }

    public static string Show(string name)
    {
        GameObject go = Host.Find(name);
        if (go == null) return name + ": none";
        List<string> parts = new List<string> { name + ": " + (go.activeInHierarchy ? "active" : "inactive"), "position " + go.transform.position, "rotation " + go.transform.eulerAngles };
        if (go.transform.parent != null) parts.Add("parent " + go.transform.parent.name);
        foreach (Text t in new[] { go.GetComponent<Text>(), go.GetComponentInChildren<Text>() })
            if (t != null) { parts.Add("text \"" + t.text + "\" " + t.color); break; }
        if (go.GetComponent<Image>() is Image image) parts.Add("image " + (image.enabled ? "on" : "off") + " fill " + image.fillAmount.ToString("F2"));
        if (go.GetComponent<RawImage>() is RawImage raw) parts.Add("image " + (raw.enabled ? "on" : "off"));
        // A playing source names its clip; one not playing reads silent if it is enabled and muted
        // if not.
        if (go.GetComponent<AudioSource>() is AudioSource audio) parts.Add(audio.isPlaying ? "playing " + audio.clip : audio.enabled ? "silent" : "muted");
        if (go.GetComponent<MeshRenderer>() is MeshRenderer mesh) parts.Add("material " + mesh.sharedMaterial);
        return string.Join(", ", parts);
    }
}
