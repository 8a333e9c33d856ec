// Stand-in for the Unity engine's services that the scripts call: logging, input, preferences,
// levels, web requests, time, animation, particles and attributes. Plain, called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum KeyCode { Alpha0 = 48, Alpha3 = 51, Alpha4 = 52 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keys.Contains(key); }
    }

    // A key/value store for the app's preferences, kept for the run of the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { EngineHost.LoadLevel(index); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A GET request; a coroutine that yields it resumes when it is done. Failures are kept in error.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task request;
        public string text { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            request = Get(url);
        }

        async System.Threading.Tasks.Task Get(string url)
        {
            try { text = await client.GetStringAsync(url); }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone { get { return request.IsCompleted; } }
    }

    // No Java runtime runs here; the class only stands for a handle to one.
    public class AndroidJavaClass
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        AnimationClip current;

        // Chooses the clip of the named state; a state the scene has no clip for plays a blank one.
        public void CrossFade(string stateName, float transitionDuration)
        {
            current = clips.FirstOrDefault(c => c.name == stateName) ?? new AnimationClip { name = stateName };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = current == null ? 0 : current.length };
        }
    }

    // Art that is missing here is a blank placeholder with a name.
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
