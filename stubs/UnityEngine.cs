// Stand-in for the Unity engine: only the members that src/ calls, the arithmetic done for real,
// plus Engine, the engine's own part (scenes, the frame step, Destroy and input set by a host).
// There is no physics, renderer or speaker: what would be heard or opened is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public void Normalize()
        {
            float m = magnitude;
            this = m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0);
        }
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color operator +(Color p, Color q) => new Color(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            t -= MathF.Floor(t / (length * 2)) * length * 2;
            return length - MathF.Abs(t - length);
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum TouchPhase { Began, Ended }
    public enum KeyCode { R, Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What a host sets holds for one frame; Engine.Step clears it.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 is modelled here, and any other button always reads false. Unity reports
        /// each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        internal static void Clear()
        {
            touches = new Touch[0];
            mouseDown = mouseUp = false;
            keysDown.Clear();
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// Unity's Destroy on a component removes just that component. Here Engine.Step drops only
        /// GameObjects, so a destroyed component stays on its object and keeps running.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>Joins the loaded scene, as a new object does in the engine.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        /// <summary>
        /// Unity's SetActive also calls OnEnable or OnDisable on the object's behaviours. This stub
        /// only sets the flag.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// With its default options, Unity's SendMessage logs an error when no component has the
        /// method. Here a missing method is skipped without any message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>No parents here, so local and world position are one.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Vector3 position { get => localPosition; set => localPosition = value; }

        /// <summary>Adds the angles: exact for turns about one axis, the only kind src/ makes.</summary>
        public void Rotate(Vector3 eulers)
        {
            var e = eulerAngles + eulers;
            eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }

        /// <summary>The y axis turned by z, then x, then y, as the engine orders Euler angles.</summary>
        public Vector3 up
        {
            get
            {
                float d = MathF.PI / 180, x = eulerAngles.x * d, y = eulerAngles.y * d, z = eulerAngles.z * d;
                return new Vector3(-MathF.Sin(z) * MathF.Cos(y) + MathF.Cos(z) * MathF.Sin(x) * MathF.Sin(y),
                    MathF.Cos(z) * MathF.Cos(x),
                    MathF.Sin(z) * MathF.Sin(y) + MathF.Cos(z) * MathF.Sin(x) * MathF.Cos(y));
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>No physics: keeps the sums of what it was given.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 totalForce;
        public float totalTorque;
        public void AddForce(Vector2 force) => totalForce = new Vector2(totalForce.x + force.x, totalForce.y + force.y);
        public void AddTorque(float torque) => totalTorque += torque;
    }

    public class Collider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound: " + name);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(int index) => Engine.pending = index;
        /// <summary>
        /// An unknown name gives an index of -1, which Step treats as nothing pending. Nothing
        /// loads and nothing is printed, whereas Unity logs an error.
        /// </summary>
        public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }

    /// <summary>
    /// The engine's own part, driven by a host: scenes registered by name in order, and a frame
    /// step that runs Start once, then Update, on each enabled behaviour of an active object, then
    /// applies Destroy and LoadLevel and clears the frame's input.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int loadedLevel, pending = -1;
        public static bool quit;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Load(int index)
        {
            objects.Clear();
            doomed.Clear();
            pending = -1;
            loadedLevel = index;
            scenes[index].build();
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => Runs(b) && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => Runs(b) && b.started))
                Call(b, "Update");
            foreach (var o in doomed)
                objects.Remove(o as GameObject);
            doomed.Clear();
            if (pending >= 0)
                Load(pending);
            Input.Clear();
        }

        /// <summary>Empties every scene, object, pref, clock and input, and the ad result.</summary>
        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            doomed.Clear();
            PlayerPrefs.ints.Clear();
            Input.Clear();
            Time.time = 0;
            loadedLevel = 0;
            pending = -1;
            quit = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        static bool Runs(MonoBehaviour b) => b.gameObject.activeSelf && b.enabled;

        internal static void Call(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class RawImage : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            event Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}
