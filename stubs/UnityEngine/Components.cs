// Stand-in for the Unity engine's camera, audio, animation and rendering components (Unity can't be had here).
// Nothing is drawn or heard: each component keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and writable here; Unity reports the real screen, and its width and
        /// height are read-only.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    /// <summary>A perspective camera on the fixed screen; its projections agree with each other.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float HalfHeight(float depth) { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth; }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(l.z), w = h * Screen.width / Screen.height;
            return new Vector3((l.x / w + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z), w = h * Screen.width / Screen.height;
            Vector3 l = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, position.z);
            return transform.position + transform.rotation * l;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        /// <summary>A disabled source plays nothing.</summary>
        public bool isPlaying { get { return playing && isActiveAndEnabled; } }
        public void Play() { playing = enabled; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set, in order.</summary>
        public List<string> triggers = new List<string>();
        /// <summary>
        /// Only records the trigger; no state machine runs, so no transition or animation follows,
        /// unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played.</summary>
        public string clip;
        /// <summary>
        /// Always returns true and plays nothing; Unity's Play returns false when the object has no
        /// clip by that name.
        /// </summary>
        public bool Play(string animation) { clip = animation; return true; }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
    }

    public class Renderer : Behaviour
    {
        Material shared, instance;
        public Material sharedMaterial { get { return shared; } set { shared = value; instance = null; } }
        /// <summary>The getter hands the renderer's own copy, named "name (Instance)"; the setter assigns.</summary>
        public Material material
        {
            get
            {
                if (instance == null && shared != null) { instance = new Material(shared); instance.name = shared.name + " (Instance)"; shared = instance; }
                return instance;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic { }
}
