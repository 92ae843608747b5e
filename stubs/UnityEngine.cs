// Stand-in for the Unity engine, which can't be had here: not the engine rebuilt, only the members
// that the game's scripts, the example and the tests call, plus EngineLoop, which plays the engine's
// own part of sending Awake, Start and Update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object obj) => obj != null && obj.alive;

        /// <summary>The components of active, undestroyed GameObjects, in the order they were made.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return GameObject.all.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components)
                .Where(c => c.alive && type.IsInstanceOfType(c)).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
        }

        public static void Destroy(Object obj)
        {
            // Marks the object dead at once, so it tests false right away; Unity destroys it only
            // after the current Update loop.
            obj.destroyed = true;
        }

        /// <summary>There is one scene and no scene loads, so every object outlives them already.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject here gets a RectTransform; in Unity only UI objects do, and others
            // get a plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            // Awake is sent at once, even on an inactive GameObject; Unity holds it until the
            // object is first active.
            EngineLoop.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => !destroyed && gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: setting it keeps localPosition, whereas setting Unity's parent keeps the
        /// world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Adds up positions only, leaving out the parents' rotation and scale that Unity
            // applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion localRotation { get => rotation; set => rotation = value; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>Keeps the Euler angles it was made from.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public class Camera : Component
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Returns its argument, so screen and world coordinates are the same here; Unity maps
            // them through the camera's projection.
            return position;
        }
    }

    /// <summary>The pointer's state, set by the example and the tests as the player's pointer would.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool leftButtonHeld;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && leftButtonHeld;
        }
    }

    /// <summary>A box of the given size centred on its transform's position.</summary>
    public class Collider : Component
    {
        public Vector3 size;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest collider of an active GameObject that the ray passes through.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            float[] start = { origin.x, origin.y, origin.z };
            float[] step = { direction.x, direction.y, direction.z };
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                Vector3 centre = collider.transform.position;
                float[] middle = { centre.x, centre.y, centre.z };
                float[] half = { collider.size.x / 2, collider.size.y / 2, collider.size.z / 2 };
                // Boxes ignore rotation, and a ray that starts inside a box counts as a hit at
                // distance 0, whereas Unity's Raycast does not report colliders the ray starts
                // inside.
                float enter = 0;
                float exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float low = middle[axis] - half[axis];
                    float high = middle[axis] + half[axis];
                    if (step[axis] == 0)
                    {
                        if (start[axis] < low || start[axis] > high) { exit = -1; }
                        continue;
                    }
                    float first = (low - start[axis]) / step[axis];
                    float second = (high - start[axis]) / step[axis];
                    enter = Math.Max(enter, Math.Min(first, second));
                    exit = Math.Min(exit, Math.Max(first, second));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Time
    {
        // Kept as a double so that delays measured in frames of 0.1 s don't drift by a frame.
        internal static double clock;

        public static float time => (float)clock;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Uses System.Text.Json, which also writes public properties, unlike Unity's JsonUtility.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            // Prints instead of playing, and a null clip throws here, while Unity plays nothing.
            Debug.Log("(sound: " + clip.name + ")");
        }
    }

    /// <summary>
    /// The engine's loop, which Unity itself runs: each frame sends every behaviour of an active
    /// GameObject Start once, before its first Update, then Update.
    /// </summary>
    public static class EngineLoop
    {
        public static void Frame(float seconds)
        {
            Time.clock += seconds;
            MonoBehaviour waiting;
            while ((waiting = Behaviours().FirstOrDefault(b => !b.started)) != null)
            {
                waiting.started = true;
                Send(waiting, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Update");
                }
            }
        }

        /// <summary>Destroys every object, as quitting the game would; PlayerPrefs stay.</summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in GameObject.all)
            {
                Object.Destroy(gameObject);
            }
            GameObject.all.Clear();
            Time.clock = 0;
        }

        internal static void Send(object target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // Exceptions thrown in Awake, Start or Update reach the caller; Unity logs them and
            // carries on.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static MonoBehaviour[] Behaviours()
        {
            return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
        }
    }
}
