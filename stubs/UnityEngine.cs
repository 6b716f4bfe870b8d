// A plain stand-in for the Unity engine: the members the scripts and the example use (of a Vector3, x and y).
global using Vector3 = UnityEngine.Vector2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new();
        public float magnitude => MathF.Sqrt(x * x + y * y);
        /// <summary>
        /// A zero vector gives NaN components here, while Unity returns a zero vector.
        /// </summary>
        public Vector2 normalized => this * (1 / magnitude);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => a + b * -1;
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static Vector2 ClampMagnitude(Vector2 v, float maxLength) => v * MathF.Min(1, maxLength / v.magnitude);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    /// <summary>
    /// The arguments are dropped here, unlike Unity's Rect, which stores them.
    /// </summary>
    public struct Rect { public Rect(float x, float y, float width, float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject() => all.Add(this);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                component.Enable();
            return component;
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!activeSelf && value)
                components.ForEach(c => c.Enable());
            activeSelf = value;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void Enable()
        {
            if (!awoken)
                Send("Awake");
            awoken = true;
            Send("OnEnable");
        }
    }

    public class Transform : Component { public Vector3 position, lossyScale = new(1, 1); }

    public class RectTransform : Transform { public Vector2 sizeDelta; }

    /// <summary>
    /// isPlaying stays true once it is set here, while Unity clears it when the clip ends.
    /// </summary>
    public class AudioSource : Component { public bool isPlaying; public void Play() => isPlaying = true; }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
        public bool IsInvoking() => Engine.invokes.Any(i => i.target == this);
    }

    public static class Engine
    {
        internal static readonly List<(float time, MonoBehaviour target, string method)> invokes = new();

        public static void RunFrame(float deltaTime)
        {
            Time.time += Time.deltaTime = deltaTime;
            foreach (var b in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (!b.started)
                    b.Send("Start");
                b.started = true;
                b.Send("Update");
                b.Send("OnGUI");
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.target.Send(due.method);
            }
        }
    }

    public static class Time { public static float time, deltaTime; }

    /// <summary>
    /// This prints the text and returns nothing, while Unity draws an editable field and returns
    /// the edited string.
    /// </summary>
    public static class GUI { public static void TextField(Rect position, string text) => Console.WriteLine(text); }

    public static class Application
    {
        public static string bundleIdentifier;
        public static void OpenURL(string url) => Console.WriteLine("Opened URL " + url);
    }

    public static class PlayerPrefs
    {
        static readonly string file = AppContext.BaseDirectory + "PlayerPrefs.json";
        static readonly Dictionary<string, int> prefs = File.Exists(file) ? Resources.Json<Dictionary<string, int>>(file) : new();

        public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key, defaultValue);
        /// <summary>
        /// Every write goes to disk at once here, while Unity saves on quit or when the public
        /// PlayerPrefs.Save is called.
        /// </summary>
        public static void SetInt(string key, int value) { prefs[key] = value; Save(); }
        public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
        static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }

    public static class Resources
    {
        /// <summary>
        /// A missing file throws here, while Unity's Resources.Load returns null.
        /// </summary>
        public static T Load<T>(string path) => Json<T>(AppContext.BaseDirectory + "Resources/" + path + ".json");
        internal static T Json<T>(string file) => JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }
    public class Text : Graphic { public string text; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position, pressPosition; }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData data); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData data); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData data); }
    public interface IDragHandler { void OnDrag(PointerEventData data); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData data); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene(int index) => Console.WriteLine("Loaded scene " + index); }
}
