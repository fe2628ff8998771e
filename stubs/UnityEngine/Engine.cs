// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
// The frame loop, time, input, log, quitting and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Host's side: Step runs one frame.
    /// </summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
            public float repeat;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static bool building;
        internal static bool inFrame;

        public static void Step()
        {
            inFrame = true;
            Time.frameCount++;
            Wake(scene.ToArray());
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in Scripts().Where(b => b.started))
            {
                b.Call("FixedUpdate");
            }
            Physics();
            foreach (MonoBehaviour b in Scripts().Where(b => b.started))
            {
                b.Call("Update");
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.owner.destroyed || t.routine != null && !t.owner.gameObject.activeInHierarchy)
                {
                    timers.Remove(t);
                }
                else if (t.due <= Time.time + 1e-4f)
                {
                    if (t.routine != null)
                    {
                        timers.Remove(t);
                        Resume(t.owner, t.routine);
                    }
                    else
                    {
                        if (t.repeat < 0)
                        {
                            timers.Remove(t);
                        }
                        t.due += t.repeat;
                        t.owner.Call(t.method);
                    }
                }
            }
            Input.EndFrame();
            Object.DestroyDoomed();
            inFrame = false;
            SceneManager.LoadPending();
        }

        static MonoBehaviour[] Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToArray();
        }

        /// <summary>
        /// Calls Awake on the scripts of these objects that are active in the scene, once each.
        /// </summary>
        internal static void Wake(IEnumerable<GameObject> objects)
        {
            foreach (GameObject g in objects.Where(g => !building && g.inScene && g.activeInHierarchy).ToArray())
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    float wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2;
                    timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + wait });
                }
            }
            catch (Exception e)
            {
                Log(e, owner);
            }
        }

        /// <summary>
        /// Velocities move their objects; then every pair of enabled colliders that starts or stops
        /// overlapping tells the scripts of both objects.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody2D r in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Bodies move by velocity alone, with no gravity, unlike Unity, where a dynamic
                // Rigidbody2D falls under gravity by default.
                r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    // Every enabled pair of colliders gets trigger messages here, unlike Unity,
                    // where trigger messages need a Rigidbody2D on one side and a collider set as
                    // a trigger.
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !before.Contains(p)).ToArray())
            {
                Tell(a, "OnTriggerEnter2D", b);
                Tell(b, "OnTriggerEnter2D", a);
            }
            foreach ((Collider2D a, Collider2D b) in before.Where(p => !now.Contains(p)).ToArray())
            {
                Tell(a, "OnTriggerExit2D", b);
                Tell(b, "OnTriggerExit2D", a);
            }
        }

        static void Tell(Collider2D c, string message, Collider2D other)
        {
            foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                b.Call(message, other);
            }
        }

        internal static void Log(Exception e, MonoBehaviour b)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + ")");
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        /// <summary>
        /// deltaTime is fixed at 0.02 and time is counted from frames, unlike Unity, where
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> last = new HashSet<string>();

        /// <summary>
        /// An unknown button name simply reads as not held, unlike Unity, which throws for a button
        /// not set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !last.Contains(buttonName);

        /// <summary>
        /// Host's side: the buttons held from the next frame on.
        /// </summary>
        public static void Hold(params string[] buttonNames)
        {
            held = new HashSet<string>(buttonNames);
        }

        internal static void EndFrame()
        {
            last = new HashSet<string>(held);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Host's side: set once the game asks to quit.
        /// </summary>
        public static bool hasQuit { get; private set; }

        public static void Quit()
        {
            // This only sets the flag, unlike Unity, where Quit closes a built player.
            hasQuit = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Host's side: the builder of each scene by name, and a call after each load.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static event Action<Scene> sceneLoaded;
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Loads at the end of the frame, or at once between frames: every scene object is
        /// destroyed and the scene is built anew.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            // Between frames this stub builds the scene at once, unlike Unity, where LoadScene
            // completes in the next frame.
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            string name = pending;
            pending = null;
            if (name == null)
            {
                return;
            }
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject g in Engine.scene.ToArray())
            {
                g.Wipe();
            }
            Engine.timers.Clear();
            Engine.touching.Clear();
            Engine.building = true;
            build();
            Engine.building = false;
            active = new Scene { name = name };
            Engine.Wake(Engine.scene.ToArray());
            sceneLoaded?.Invoke(active);
        }
    }
}
