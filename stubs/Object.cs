// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// only the members that the game's scripts, the console host and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        static object Alive(Object o) => o is null || o.destroyed ? null : o;
        public static bool operator ==(Object a, Object b) => Alive(a) == Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override string ToString() => this == null ? "null" : name;

        /// <summary>
        /// Unlike Unity, the copy is always active, even when the original is inactive, and each
        /// component except the Transform is a shallow field copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            foreach (var c in source.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
            return copy;
        }

        /// <summary>
        /// Destruction happens at once here, whereas Unity delays it until the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                GameObject.scene.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        /// <summary>
        /// A method that no component has is skipped silently here, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string method, object value)
        {
            foreach (var c in components.ToList()) c.Call(method, value);
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            c.Call("Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Animation animation => GetComponent<Animation>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Calls a script's message by name; what it throws is logged and the caller goes on, as in Unity.
        internal void Call(string method, params object[] args)
        {
            try { GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.Log(GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        bool on = true;

        // Logs each switch, so that the host shows a script taking over from another.
        public bool enabled
        {
            get => on;
            set
            {
                if (on != value) Debug.Log(gameObject.name + " " + GetType().Name + (value ? " on" : " off"));
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal bool started;

        public void Invoke(string method, float seconds) => invokes.Add((this, method, Time.time + seconds));
        /// <summary>
        /// The routine runs only to its first yield, whereas Unity resumes it on each frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => routine.MoveNext();
        public static void print(object message) => Debug.Log(message);
    }
}
