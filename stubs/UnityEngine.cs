// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): not Unity, only
// the members the game's scripts call. It keeps one scene of objects, sends the lifecycle messages
// by name as Unity does, and runs frames when Engine.Run is called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var behaviour in Behaviours)
            {
                if (value) behaviour.Enable(); else behaviour.Send("OnDisable");
            }
        }

        internal MonoBehaviour[] Behaviours => components.OfType<MonoBehaviour>().ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        bool awake;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        internal void Enable()
        {
            if (!awake) { awake = true; Send("Awake"); }
            Send("OnEnable");
        }

        // Calls the named message of this component, private ones too, if it has one.
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Texture2D
    {
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    // The saved values live in the file named by PLAYERPREFS_FILE (default: playerprefs.txt in the
    // temporary folder), one "key=value" a line, written at once.
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "playerprefs.txt");

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value)
        {
            var values = Load();
            values[key] = value.ToString();
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    // Sign-in and leaderboards are not rebuilt: the local player is signed in at once.
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ShowLeaderboardUI() => Debug.Log("Leaderboard shown");
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Local player signed in");
            callback(true);
        }
    }

    // The stand-in's own, not Unity's: the scene and the frame loop.
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;

        // Runs frames of Time.deltaTime for the given seconds: Start once before a component's
        // first Update, Update on active objects, then the Invokes that are due.
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
            {
                time += Time.deltaTime;
                foreach (var behaviour in scene.Where(o => o.activeSelf).SelectMany(o => o.Behaviours).ToArray())
                {
                    if (!behaviour.started) { behaviour.started = true; behaviour.Send("Start"); }
                    behaviour.Send("Update");
                }
                foreach (var call in invokes.Where(i => i.due <= time + 0.001f).ToArray())
                {
                    invokes.Remove(call);
                    call.target.Send(call.method);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The stand-in's own: the name of the last scene asked for (scenes are not written).
        public static string loadedScene { get; private set; }

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in Engine.scene) gameObject.SetActive(false);
            Engine.scene.Clear();
            Engine.invokes.Clear();
            loadedScene = sceneName;
            Debug.Log("Loaded scene " + sceneName);
        }
    }
}
