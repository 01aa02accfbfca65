// Stand-in for the Unity engine's API (UnityEngine), not Unity itself: only the members the game's
// scripts call, plus the few the host (host/) needs to drive them. It keeps the objects of the loaded
// scenes, their components and active state, and does the engine's work for them (Find, SendMessage,
// destroyed objects equal to null, Awake/Start/Update and coroutines, 2D hit tests, camera maths,
// PlayerPrefs, placeholder sprites, audio and animator state). Nothing is drawn and nothing is heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        // Unity の流儀: 破棄されたオブジェクトは null と等しく、if (obj) では偽になる
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        /// <summary>
        /// Reference identity only, so a destroyed object's Equals(null) is false here, unlike
        /// Unity, where it is true.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static Object FindObjectOfType(Type type) =>
            Runtime.Live(true).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, activeValue = true;
        public Transform transform { get; }

        // 型に Transform の派生（RectTransform）があれば、それがこのオブジェクトの transform になる
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
            Runtime.objects.Add(this);
        }

        public bool activeSelf => activeValue;
        public bool activeInHierarchy => activeValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeValue = value;
            if (value) Runtime.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            // Wake does nothing until SceneLoaded, so a component added while a scene is being
            // built gets Awake later, whereas Unity calls it at once on an active object.
            if (transform != null) Runtime.Wake(this);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // 名前のメソッドをこのオブジェクトの全スクリプトからリフレクションで呼ぶ
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Runtime.FindMethod(c, methodName);
                // A message that no script handles is silently ignored here; Unity logs an error
                // by default.
                if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject Find(string name) => Runtime.Live(true).FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentValue;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Two independent fields here: neither updates the other, and moving a parent does not
        /// move its children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentValue;
            set { parentValue?.children.Remove(this); parentValue = value; value?.children.Add(this); }
        }
        public int childCount => children.Count;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Runtime.FindMethod(this, methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            var co = new Coroutine { owner = this, routine = routine };
            Runtime.coroutines.Add(co);
            Runtime.Step(co);
            return co;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        public static float deltaTime => Runtime.FrameTime;
        public static float time => (float)Runtime.time;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 640 × 960 screen, where Unity reports the real display.
        /// </summary>
        public static int width => 640;
        public static int height => 960;
    }

    public enum SystemLanguage { English = 10, Japanese = 22 }

    public static class Application
    {
        /// <summary>
        /// Comes from the LANG variable and is only ever English or Japanese, unlike Unity, which
        /// asks the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja", StringComparison.Ordinal) ? SystemLanguage.Japanese : SystemLanguage.English;
    }

    public static class Debug
    {
        public static void Log(object message) => Runtime.output.Add("log: " + message);
        public static void LogWarning(object message) => Log(message);
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The first active Camera, not the one tagged MainCamera as in Unity.
        /// </summary>
        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));

        float Scale => orthographicSize * 2 / Screen.height;
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            transform.position.x + (p.x - Screen.width / 2f) * Scale, transform.position.y + (p.y - Screen.height / 2f) * Scale, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            (p.x - transform.position.x) / Scale + Screen.width / 2f, (p.y - transform.position.y) / Scale + Screen.height / 2f, p.z);
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal bool Contains(Vector2 p) =>
            Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only BoxCollider2D counts, and rotation and scale are ignored.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point) =>
            Runtime.Live(true).SelectMany(g => g.components).OfType<BoxCollider2D>().FirstOrDefault(c => c.enabled && c.Contains(point));
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class CanvasRenderer : Component { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string currentState { get; private set; }
        public void Play(string stateName) => currentState = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startedAt;
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1;

        // ループしないクリップは長さの分だけ鳴って止まる
        public bool isPlaying => playing && (loop || clip == null || Runtime.time < startedAt + clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Runtime.time;
            if (clip != null) Runtime.output.Add("sound: " + clip.name);
        }
        public void Stop() => playing = false;
        /// <summary>
        /// Acts like Stop here, whereas a paused Unity source can resume where it left off.
        /// </summary>
        public void Pause() => playing = false;
    }

    // 画像は同梱されていないので、パスを名前にした空のスプライトを返す
    public static class Resources
    {
        /// <summary>
        /// Never returns null, unlike Unity, which returns null for a path with no asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
        public static void UnloadAsset(Object assetToUnload) { }
        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() { values.Clear(); Save(); }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value));
        }

        // ホスト用: 保存先のファイルを決め、あればその中身から始める
        public static void UseFile(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                values[f[0]] = f[1] == "i" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
        }
    }
}
