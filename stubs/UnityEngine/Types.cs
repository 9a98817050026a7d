// Stand-in for Unity's value types and engine services (time, random, PlayerPrefs, Application,
// audio, animation, physics values, Java bridge): not Unity, only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public bool Intersects(Bounds b) =>
            Math.Abs(center.x - b.center.x) * 2 <= size.x + b.size.x &&
            Math.Abs(center.y - b.center.y) * 2 <= size.y + b.size.y &&
            Math.Abs(center.z - b.center.z) * 2 <= size.z + b.size.z;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(1000001) / 1000000f;
    }

    /// <summary>Kept in a plain text file, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        /// <summary>
        /// Only ints are stored, unlike Unity's PlayerPrefs, which also keeps floats and strings.
        /// </summary>
        static Dictionary<string, int> keys;

        public static string path
        {
            get => file;
            set { file = value; keys = null; }
        }

        static Dictionary<string, int> Keys => keys ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Keys.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Keys.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Keys[key] = value;
        public static void DeleteKey(string key) => Keys.Remove(key);
        public static void DeleteAll() => Keys.Clear();
        public static void Save() => File.WriteAllLines(file, Keys.Select(p => p.Key + "=" + p.Value));
    }

    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum SystemLanguage { English, Italian }
    public enum ThreadPriority { Normal, High }
    public enum RigidbodyConstraints { None, FreezePositionX }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage =
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "it" ? SystemLanguage.Italian : SystemLanguage.English;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
        /// <summary>
        /// Quit only raises Host.quit, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Host.quit = true;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Handheld
    {
        public static int vibrations;
        /// <summary>
        /// Vibrate only counts calls in vibrations, unlike Unity, which vibrates the device.
        /// </summary>
        public static void Vibrate() => vibrations++;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AsyncOperation
    {
        internal readonly string scene;
        int steps;
        public float progress { get; private set; }
        public bool allowSceneActivation = true;
        internal AsyncOperation(string scene) => this.scene = scene;

        /// <summary>One frame of loading; true once the scene may open.</summary>
        internal bool Step()
        {
            // progress climbs 0.1 a frame and stops at 0.9, so it never reaches 1 as Unity's does
            // when loading ends. Step 9 is the first that can return true, or a later one if
            // allowSceneActivation was false.
            progress = Math.Min(9, ++steps) / 10f;
            return allowSceneActivation && steps >= 9;
        }
    }

    /// <summary>Blank placeholder art.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    /// <summary>Blank placeholder sound.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// PlayOneShot only records the clip in lastOneShot: no sound plays and isPlaying is left
        /// as it was.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 angularVelocity;
        public void AddExplosionForce(float force, Vector3 position, float radius) { } // no physics: the force moves nothing
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        /// <summary>
        /// bounds ignores rotation and localScale and uses size as it is, unlike Unity's
        /// world-space bounds.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position + center, size);
    }

    /// <summary>A Java object: calls go by method name to a .NET object standing for the Java side.</summary>
    public class AndroidJavaObject
    {
        readonly object java;
        public AndroidJavaObject(object java) => this.java = java;
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
        object Invoke(string methodName, object[] args) => java.GetType().GetMethod(methodName).Invoke(java, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Outline : Behaviour
    {
        public Color effectColor;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>The scene opens at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Host.pending = Host.Known(sceneName);

        /// <summary>
        /// mode is ignored here.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) =>
            Host.loading = new AsyncOperation(Host.Known(sceneName));
    }
}
