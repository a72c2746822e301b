// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/, the scenes
// and the player call. The frame loop, scene loading and input live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            // Every object here starts with a RectTransform, while in Unity a plain GameObject
            // gets a Transform and gets a RectTransform only as a UI element.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method, public or not, with 0 or 1 parameter on every component.</summary>
        public void SendMessage(string methodName, object value) {
            bool received = false;
            foreach (Component component in components.ToList()) {
                MethodInfo method = component.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1)
                    .FirstOrDefault();
                if (method == null) continue;
                received = true;
                // Any component that has the method, Transform included, receives it, while Unity
                // sends the message only to MonoBehaviours.
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        /// <summary>
        /// This returns nothing, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(routine); }
    }

    public class Transform : Component {
        Transform parentTransform;
        Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }

        /// <summary>
        /// Only the parents' positions are added here, while Unity's world position also applies
        /// the parents' rotation and scale.
        /// </summary>
        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
    }

    public class Camera : Behaviour {
        /// <summary>
        /// This picks the first camera on any object, while Unity returns the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main {
            get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    /// <summary>A named placeholder: no sound is shipped.</summary>
    public class AudioClip {
        public string name;
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>A named placeholder: no art is shipped.</summary>
    public class Sprite {
        public string name;
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Keeps its size only: there is no renderer.</summary>
    public class Texture2D {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The body is empty, so no pixels are copied, unlike Unity, which reads them from the
        /// active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
    }

    public class AudioSource : Behaviour {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public enum KeyCode { Escape }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation {
        internal string sceneName;
        public bool allowSceneActivation = true;
    }

    public static class Application {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name) {
            AsyncOperation operation = new AsyncOperation { sceneName = name };
            Engine.pendingAsync = operation;
            return operation;
        }

        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

        public static void Quit() { Engine.HasQuit = true; }
    }

    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Host part: keeps the values in this file between runs.</summary>
        public static void UseFile(string path) {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path)) {
                string[] part = line.Split('\t', 3);
                values[part[1]] = part[0] == "i" ? int.Parse(part[2]) : part[2];
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        /// <summary>
        /// Each set is written to the file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        static void Save() {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + kv.Key + "\t" + kv.Value));
        }
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        internal static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Mathf {
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    }

    public static class Debug {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
    }

    public static class Screen {
        /// <summary>
        /// The size is fixed at 480 by 800, while Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static float unscaledDeltaTime;
    }

    public static class Input {
        internal static bool escapeDown, mouseDown;
        internal static int escapeFrames;
        public static bool GetKey(KeyCode key) { return key == KeyCode.Escape && escapeFrames > 0; }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }
}
