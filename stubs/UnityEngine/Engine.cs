// Stand-in for the Unity engine: the host's side of it. The player loads its scene, runs frames and sets the mouse here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Dying = new List<GameObject>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Empties the scene before a new one is made.
        /// </summary>
        public static void Clear()
        {
            Objects.Clear();
            Dying.Clear();
            touching.Clear();
        }

        /// <summary>
        /// Takes a prefab and its children out of the scene: it gets no messages, and only its clones play.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            Remove(prefab);
        }

        /// <summary>
        /// Sends Awake to every behaviour of an active object that has not had it, in the order the objects were made.
        /// </summary>
        public static void Wake()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        /// <summary>
        /// One frame: Awake for objects activated since, Start before a behaviour's first Update, the 2D triggers,
        /// Update, then the objects destroyed in the frame are removed.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Wake();
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Triggers();
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, "Update");
                }
            }
            foreach (GameObject go in Dying)
            {
                go.transform.parent = null;
                Remove(go);
            }
            Dying.Clear();
            Input.up = false;
        }

        /// <summary>
        /// Sets the mouse at a point in pixels; releasing a held button makes GetMouseButtonUp true for the next frame.
        /// </summary>
        public static void Mouse(bool held, Vector3 screenPosition)
        {
            Input.up = Input.held && !held;
            Input.held = held;
            Input.mousePosition = screenPosition;
        }

        private static void Remove(GameObject go)
        {
            Objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Overlapping pairs send OnTriggerEnter2D once, OnTriggerStay2D each frame and OnTriggerExit2D when they part.
        /// </summary>
        private static void Triggers()
        {
            List<Collider2D> colliders = Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int a = 0; a < colliders.Count; a++)
            {
                for (int b = a + 1; b < colliders.Count; b++)
                {
                    if (colliders[a].Overlaps(colliders[b]))
                    {
                        now.Add((colliders[a], colliders[b]));
                        if (!touching.Contains((colliders[a], colliders[b])))
                        {
                            SendBoth(colliders[a], colliders[b], "OnTriggerEnter2D");
                        }
                        SendBoth(colliders[a], colliders[b], "OnTriggerStay2D");
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching.Where(pair => !now.Contains(pair)))
            {
                SendBoth(a, b, "OnTriggerExit2D");
            }
            touching = now;
        }

        private static void SendBoth(Collider2D a, Collider2D b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(m, message, b);
            }
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(m, message, a);
            }
        }

        /// <summary>
        /// Calls the message by name, whatever its access, as the engine does.
        /// </summary>
        private static void Send(MonoBehaviour target, string message, object argument = null)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
        }
    }
}
