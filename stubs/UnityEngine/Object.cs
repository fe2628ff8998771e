// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
// Objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        static readonly List<Object> doomed = new List<Object>();

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) && Dead(b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        /// <summary>
        /// Takes effect at the end of the frame; a game object goes with its children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                doomed.Add(obj);
            }
        }

        internal static void DestroyDoomed()
        {
            foreach (Object o in doomed.ToArray())
            {
                o.Kill();
            }
            doomed.Clear();
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// Clones the whole hierarchy with each component's fields; references into the original's
        /// hierarchy point at the clone's own parts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields holding an Object directly are remapped; references inside
                        // arrays or lists still point into the original, unlike Unity, which
                        // remaps those too.
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mine))
                        {
                            f.SetValue(c, mine);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy.Tree());
            return copy;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(parent is null ? o.name + "(Clone)" : o.name) { tag = o.tag };
            g.SetActive(o.activeSelf);
            g.transform.SetParent(parent);
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localRotation = o.transform.localRotation;
            g.transform.localScale = o.transform.localScale;
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (Component c in o.components.Where(c => !(c is Transform)))
            {
                // Every field is copied, private and unserialized ones too, and arrays and lists
                // are shared with the original, unlike Unity, which copies only serialized fields
                // and duplicates their collections.
                Component k = (Component)c.MemberwiseClone();
                k.Cloned();
                g.Attach(k);
                map[c] = k;
            }
            foreach (Transform child in o.transform.children.ToArray())
            {
                Copy(child.gameObject, g.transform, map);
            }
            return g;
        }

        /// <summary>
        /// The components of type T on the active objects of the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes, and Awake waits for the next Step, unlike Unity, which calls
            // Awake at once when an object is first activated.
            activeSelf = value;
        }

        /// <summary>
        /// Host's side: takes this hierarchy out of the scene, to be kept as a prefab.
        /// </summary>
        public GameObject AsPrefab()
        {
            foreach (GameObject g in Tree())
            {
                g.inScene = false;
                Engine.scene.Remove(g);
            }
            return this;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree()));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Wake(new[] { this });
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(components.OfType<T>());
        }

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                // A missing method is passed over silently, unlike Unity's SendMessage, which by
                // default logs an error when no receiver is found.
                b.Call(methodName);
            }
        }

        public static GameObject Find(string name)
        {
            // A name containing slashes is matched as a whole name, unlike Unity, which reads it
            // as a path.
            return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag no object carries gives null, unlike Unity, which throws for a tag that is not
            // defined.
            return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal override void Kill()
        {
            if (!destroyed)
            {
                transform.SetParent(null);
                Wipe();
            }
        }

        internal void Wipe()
        {
            destroyed = true;
            Engine.scene.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform t in transform.children)
            {
                t.gameObject.Wipe();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void GetComponents<T>(List<T> results) => gameObject.GetComponents(results);

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponentsInChildren<T>());
        }

        internal virtual void Cloned()
        {
        }

        internal override void Kill()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();

        internal override void Cloned()
        {
            awoken = false;
            started = false;
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        /// <summary>
        /// Runs to the first yield now; the engine resumes it after a WaitForSeconds, or next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        /// <summary>
        /// Calls the named method, private too, as the engine's messages do; a thrown exception is
        /// written to the log and the frame goes on.
        /// </summary>
        internal void Call(string method, object argument = null)
        {
            if (destroyed)
            {
                return;
            }
            int count = argument is null ? 0 : 1;
            (System.Type, string, int) key = (GetType(), method, count);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            }
            try
            {
                m?.Invoke(this, count == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Engine.Log(e.InnerException, this);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        /// <summary>
        /// Keeps the local position, rotation and scale.
        /// </summary>
        public void SetParent(Transform p)
        {
            // This differs from Unity's SetParent(parent), which keeps the world position and
            // changes the local values.
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            // Parent scale is ignored here, unlike Unity, where a parent's scale also stretches
            // its children's positions.
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>
        /// Finds a child by name, or a path "a/b", inactive ones too.
        /// </summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.gameObject.name == part);
            }
            return t;
        }

        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }
    }
}
