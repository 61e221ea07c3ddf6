// Plain stand-in for the Unity engine (UnityEngine), which cannot run here: only the members that the menu's
// scripts call, plus EngineHost, the host's controls (scene, clock, frames, what the stand-ins report).
// No rendering, audio or animation happens; the Android device and its Java plugins are not here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// The host's side of the stand-in: the live scene, the clock, one frame, and the reports.
    /// </summary>
    public static class EngineHost {
        public static List<GameObject> scene = new List<GameObject>();
        public static List<string> reports = new List<string>();
        static float time;
        public static bool quitting;
        internal static KeyCode? pressed;
        static List<(float due, Action action)> timers = new List<(float, Action)>();

        public static void Reset() {
            scene.Clear();
            reports.Clear();
            timers.Clear();
            time = 0;
            quitting = false;
            PlayerPrefs.prefs.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        public static void Report(string text) {
            reports.Add(text);
        }

        /// <summary>
        /// Takes an object out of the scene: it is a prefab, which only Instantiate brings in.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject) {
            scene.Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// Runs a message such as Awake, Start or Update by name, private methods too, if the script has it.
        /// </summary>
        public static void Send(Component script, string methodName) {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, null);
        }

        internal static void After(float delay, Action action) {
            timers.Add((time + delay, action));
        }

        /// <summary>
        /// Steps the clock forward, running the Invoke calls and ending the tweens that fall due, in order.
        /// </summary>
        public static void Step(float seconds) {
            float end = time + seconds;
            while (true) {
                int next = -1;
                for (int i = 0; i < timers.Count; i++) {
                    if (timers[i].due <= end && (next < 0 || timers[i].due < timers[next].due)) {
                        next = i;
                    }
                }
                if (next < 0) {
                    break;
                }
                (float due, Action action) timer = timers[next];
                timers.RemoveAt(next);
                time = timer.due;
                timer.action();
            }
            time = end;
        }

        /// <summary>
        /// One frame: runs Update on the live, active behaviours, with the key pressed in this frame.
        /// </summary>
        public static void Frame(KeyCode? key) {
            pressed = key;
            foreach (GameObject gameObject in scene.ToArray()) {
                if (!gameObject.activeSelf) {
                    continue;
                }
                foreach (Component component in gameObject.components.ToArray()) {
                    if (component is MonoBehaviour behaviour && behaviour.enabled) {
                        Send(behaviour, "Update");
                    }
                }
            }
            pressed = null;
        }
    }

    public class Object {
        public string name = "";

        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = source.Clone();
            if (original is GameObject) {
                return (T)(object)copy;
            }
            return (T)(object)copy.components[source.components.IndexOf((Component)(object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            T copy = Instantiate(original);
            Transform transform = (copy as GameObject)?.transform ?? ((Component)(object)copy).transform;
            transform.localPosition = position;
            transform.localRotation = rotation;
            return copy;
        }

        /// <summary>
        /// Destroys a game object: it leaves the scene and its parent's children.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject gameObject = (GameObject)obj;
            EngineHost.scene.Remove(gameObject);
            gameObject.transform.SetParent(null, false);
        }

        // Scene loads only get recorded here, so every object already outlives them.
        public static void DontDestroyOnLoad(Object target) {
        }

        internal Object Copy() {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        // Every object carries a RectTransform, as the menu's UI objects do.
        public GameObject(string name) {
            this.name = name;
            transform = new RectTransform();
            transform.gameObject = this;
            EngineHost.scene.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public void SetActive(bool value) {
            active = value;
        }

        public T GetComponent<T>() where T : class {
            if (transform is T self) {
                return self;
            }
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return null;
        }

        public Component AddComponent(Type componentType) {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Only live scene objects are found, so a prefab never is.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) {
            return EngineHost.scene.Find(gameObject => gameObject.tag == tag && gameObject.activeSelf);
        }

        /// <summary>
        /// Copies this object with its tag and components into the scene, points the copies' references to
        /// this object's parts at their own, and runs their Awake.
        /// </summary>
        internal GameObject Clone() {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components) {
                Component part = (Component)component.Copy();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            foreach (Component part in copy.components) {
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    object value = field.GetValue(part);
                    if (value == transform) {
                        field.SetValue(part, copy.transform);
                    }
                    else if (value is Component original && components.Contains(original)) {
                        field.SetValue(part, copy.components[components.IndexOf(original)]);
                    }
                }
            }
            foreach (Component part in copy.components.ToArray()) {
                EngineHost.Send(part, "Awake");
            }
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Looks on this object first, then down its active children.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children) {
                if (found != null) {
                    break;
                }
                if (child.gameObject.activeSelf) {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Transform : Component {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount {
            get { return children.Count; }
        }

        public void SetParent(Transform parent, bool worldPositionStays) {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform {
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float time) {
            EngineHost.After(time, () => EngineHost.Send(this, methodName));
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d) {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }
    }

    // Rotations are only copied from one transform to another.
    public struct Quaternion {
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static Vector2 insideUnitCircle {
            get {
                double radius = Math.Sqrt(random.NextDouble()), angle = random.NextDouble() * 2 * Math.PI;
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    /// <summary>
    /// Kept in memory: a missing key reads 0 or "".
    /// </summary>
    public static class PlayerPrefs {
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value) {
            prefs[key] = value;
        }

        public static string GetString(string key) {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value) {
            prefs[key] = value;
        }

        public static bool HasKey(string key) {
            return prefs.ContainsKey(key);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            EngineHost.Report("Debug.Log: " + message);
        }
    }

    public enum RuntimePlatform { Android }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum KeyCode { Escape }

    public static class Application {
        // The game's platform: the native calls are Android's.
        public static RuntimePlatform platform {
            get { return RuntimePlatform.Android; }
        }

        // Set by the host: offline or online.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit() {
            EngineHost.Report("Application.Quit");
            EngineHost.quitting = true;
        }
    }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) {
            return EngineHost.pressed == key;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) {
        }
    }

    public class Sprite : Object {
    }

    public class WaitForSeconds {
        public WaitForSeconds(float seconds) {
        }
    }

    public struct Keyframe {
        public Keyframe(float time, float value) {
        }
    }

    public class AnimationCurve {
        public AnimationCurve(params Keyframe[] keys) {
        }
    }

    public class AnimationClip : Object {
        public bool legacy;

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) {
        }
    }

    public class Animation : Behaviour {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public void AddClip(AnimationClip clip, string newName) {
            clips[newName] = clip;
        }

        public bool Play(string animation) {
            return clips.ContainsKey(animation);
        }
    }

    public class AudioClip : Object {
    }

    /// <summary>
    /// Reports the clip it plays; a muted source is silent.
    /// </summary>
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool mute;

        public void Play() {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip) {
            if (!mute) {
                EngineHost.Report("plays " + clip.name);
            }
        }
    }

    /// <summary>
    /// The Android Java bridge: reports each call, class, method and arguments, and does nothing else.
    /// </summary>
    public class AndroidJavaClass {
        string className;

        public AndroidJavaClass(string className) {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args) {
            EngineHost.Report(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // MAIN, the game board, is not in this project: the load is only reported.
        public static void LoadScene(string sceneName) {
            EngineHost.Report("LoadScene " + sceneName);
        }
    }
}

// Only named by `using` in the menu's scripts.
namespace UnityEngine.EventSystems {
}

namespace UnityEngine.Networking {
}
