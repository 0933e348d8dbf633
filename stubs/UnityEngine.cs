// Stand-in for the Unity engine: only the members that the game's scripts call. Objects live in one
// scene; messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) are sent by name as the
// engine sends them. Engine.Frame runs one frame and Engine.Unload ends the scene; only the host
// (example/) and the tests call those two. Nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;

        /// <summary>
        /// Each component here keeps a name of its own, unset unless assigned; in Unity a
        /// component's name is its GameObject's name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// A destroyed object compares equal to null, as the engine's do.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.mDestroyed;
            bool bNull = (object)b == null || b.mDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Only scripts on active objects are searched, so a Transform or other built-in
            // component is never found, unlike Unity's FindObjectOfType.
            return Engine.Behaviours().OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        private bool mActiveSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.mGameObject = this;
            mComponents.Add(transform);
            Engine.sObjects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return mActiveSelf && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Finds an active object by its name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.sObjects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            mActiveSelf = value;
            if (wasActive != activeInHierarchy)
            {
                HierarchyChanged(value);
            }
        }

        /// <summary>
        /// Sends Awake (the first time) and OnEnable, or OnDisable, down the hierarchy.
        /// </summary>
        internal void HierarchyChanged(bool active)
        {
            foreach (MonoBehaviour behaviour in mComponents.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    behaviour.Awaken();
                }
                behaviour.Send(active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.mChildren.ToList())
            {
                if (child.gameObject.mActiveSelf)
                {
                    child.gameObject.HierarchyChanged(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.mGameObject = this;
            mComponents.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.Awaken();
                behaviour.Send("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return mComponents.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> mChildren = new List<Transform>();
        private Transform mParent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return mParent; }
            // Reparenting here sends no OnEnable or OnDisable, unlike Unity, where a change of
            // activeInHierarchy caused by a new parent does.
            set
            {
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                }
            }
        }

        /// <summary>
        /// Finds a child by its name, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            // A name containing '/' is matched whole here; Unity's Transform.Find follows it as a
            // path.
            return mChildren.FirstOrDefault(child => child.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        private bool mAwake;
        internal bool mStarted;

        internal bool IsLive
        {
            get { return !mDestroyed && gameObject.activeInHierarchy; }
        }

        internal void Awaken()
        {
            if (!mAwake)
            {
                mAwake = true;
                Send("Awake");
            }
        }

        /// <summary>
        /// Calls the named method without arguments, as the engine sends its messages; a script
        /// that does not have it ignores the message.
        /// </summary>
        internal void Send(string message)
        {
            for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    // An exception from a message reaches the caller and ends the frame here;
                    // Unity logs it and goes on with the other scripts.
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal void Destroy()
        {
            if (mAwake)
            {
                // Only OnDestroy is sent here; Unity sends OnDisable first to a script that was
                // enabled.
                Send("OnDestroy");
            }
            mDestroyed = true;
        }

        /// <summary>
        /// Calls the named method after the given seconds, in a frame where this script is active.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.sInvokes.Add((this, methodName, Engine.sTime + time));
        }

        /// <summary>
        /// The scripts here start no coroutines, so there is none to stop.
        /// </summary>
        public void StopAllCoroutines()
        {
        }
    }

    /// <summary>
    /// The host's hooks: frames, the end of the scene and whether the game asked to quit.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> sInvokes = new List<(MonoBehaviour, string, float)>();
        internal static float sTime;

        public static bool HasQuit { get; internal set; }

        internal static List<MonoBehaviour> Behaviours()
        {
            return sObjects.Where(go => go.activeInHierarchy).SelectMany(go => go.mComponents.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Runs one frame of the given length: Start for new scripts, Update, then due Invokes.
        /// keyDown is the key pressed in this frame.
        /// </summary>
        public static void Frame(float seconds, KeyCode keyDown = KeyCode.None)
        {
            Time.deltaTime = seconds;
            Time.unscaledDeltaTime = seconds;
            Input.sKeyDown = keyDown;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.mStarted))
            {
                if (behaviour.IsLive)
                {
                    behaviour.mStarted = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.mStarted && b.IsLive))
            {
                behaviour.Send("Update");
            }
            sTime += seconds;
            foreach (var call in sInvokes.Where(c => c.time <= sTime && c.behaviour.IsLive).ToList())
            {
                sInvokes.Remove(call);
                call.behaviour.Send(call.method);
            }
            Input.sKeyDown = KeyCode.None;
        }

        /// <summary>
        /// Destroys every object of the scene, sending OnDestroy to each script that woke.
        /// </summary>
        public static void Unload()
        {
            foreach (GameObject go in sObjects)
            {
                foreach (Component component in go.mComponents)
                {
                    (component as MonoBehaviour)?.Destroy();
                    component.mDestroyed = true;
                }
                go.mDestroyed = true;
            }
            sObjects.Clear();
            sInvokes.Clear();
            HasQuit = false;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0f ? 0f : value > 1f ? 1f : value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        /// <summary>
        /// fullscreen is ignored and the size changes at once; Unity applies a resolution switch
        /// when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine("Warning: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random sRandom = new System.Random();

        public static float Range(float min, float max)
        {
            // The result stays below max, whereas Unity's float Range can return max itself.
            return min + (float)sRandom.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Ends the host's frame loop; the process itself is left to the host.
        /// </summary>
        public static void Quit()
        {
            Engine.HasQuit = true;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode sKeyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == sKeyDown;
        }
    }

    /// <summary>
    /// Saved settings and data, kept in PlayerPrefs.txt in the working directory, a line a key.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> sValues;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return sValues;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            // A value saved with SetString is parsed here, so GetInt can read it; Unity keeps each
            // key's type and gives the default instead.
            return Values.ContainsKey(key) && int.TryParse(Values[key], out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.ContainsKey(key) ? Values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Every change is written to the file at once; Unity writes on PlayerPrefs.Save or on
            // quit.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// There is no sound device: playing is a state, and a one-shot prints the clip's name.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, whatever loop holds; in Unity it turns false when a
            // clip that does not loop ends.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip.name);
        }
    }
}
