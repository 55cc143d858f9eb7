// Stand-in for the Unity engine: animator parameters, sound play state, camera, input, time,
// logging, the data folder, JSON and the attributes that the scripts carry. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { values[name] = value; }
    }

    public class AudioClip : Object
    {
        public float length;

        // host
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays nothing; it keeps the play state for the clip's length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, maxDistance = 500f;
        public AudioClip lastPlayed;   // host: the clip that started last
        float until = -1f;

        public bool isPlaying { get { return Time.time < until; } }
        public void Play() { Begin(clip); }
        public void PlayOneShot(AudioClip c) { Begin(c); }
        public void Stop() { until = -1f; }

        void Begin(AudioClip c)
        {
            if (c == null) return;
            lastPlayed = c;
            until = Time.time + c.length;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Live())
                    if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Canvas : Behaviour { }

    public enum KeyCode { E, F, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        // host: the key goes down, or up, in the next frame.
        public static void Press(KeyCode key) { pressed.Add(key); }
        public static void Release(KeyCode key) { released.Add(key); }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            down.UnionWith(pressed);
            up.UnionWith(released);
            held.UnionWith(pressed);
            held.ExceptWith(released);
            pressed.Clear();
            released.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        internal static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color)) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Application
    {
        // host: the folder that the host chooses.
        public static string dataPath = Path.Combine(Path.GetTempPath(), "Assets");
    }

    /// <summary>Public fields to JSON and back, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
