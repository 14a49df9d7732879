// Stand-in for the rest of the Unity engine that the game's scripts call: maths, time, input, logging,
// saved preferences, resources, the components without behaviour of their own, and the Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public enum KeyCode
    {
        Backspace = 8,
        Escape = 27
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Unity's default is -1, the platform's own rate; here it is 60, and Host.Frame takes it
        /// as the length of every simulated frame.
        /// </summary>
        public static int targetFrameRate = 60;

        // The save folder: the setting SAVE_DIR, else a folder in the user's data.
        public static string persistentDataPath => Environment.GetEnvironmentVariable("SAVE_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RunnerGame");

        public static void Quit()
        {
            PlayerPrefs.Save();
            // Only raises the flag, and the process goes on, where Unity ends the player.
            Host.Quitting = true;
        }
    }

    // Kept in a text file under Application.persistentDataPath, one "key<TAB>value" a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string file;

        static Dictionary<string, string> Prefs
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                // A change of the SAVE_DIR setting switches to that folder's file and drops values
                // not yet saved to the old one; Unity keeps a single store for the project.
                if (f != file)
                {
                    file = f;
                    prefs = File.Exists(f) ? File.ReadAllLines(f).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
        public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetFloat(string key, float value) => Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void Save()
        {
            var all = Prefs;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program.
        public static T Load<T>(string path) where T : Object
        {
            string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Only text assets are found: asking for any other type with an existing file throws
            // on the cast, where Unity would load that asset.
            return File.Exists(f) ? (T)(Object)new TextAsset { name = path, text = File.ReadAllText(f) } : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Camera : Behaviour
    {
        public float depth;
    }

    public class Animator : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class SkinnedMeshRenderer : Component
    {
        Material[] shared = new Material[0];

        // Like Unity, hands out a copy of the array.
        public Material[] materials
        {
            get => (Material[])shared.Clone();
            set => shared = (Material[])value.Clone();
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip;
        public bool loop;
        public bool isPlaying => playing && isActiveAndEnabled;

        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    // AndroidJavaClass("a.b.C") reaches the static methods of the C# class a.b.C, the Java side's
    // stand-in; a class that is not there throws, as on a device without it.
    public class AndroidJavaObject
    {
        readonly Type type;
        readonly object instance;

        public AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);
        public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
        public T Call<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(instance, args);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className), null)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only named by the scripts: there is one scene.
    public static class SceneManager
    {
    }
}
