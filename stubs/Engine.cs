// A plain stand-in for the Unity engine, not Unity itself: the host's side of it, which runs frames
// and builds the scenes that a host registers by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        /// <summary>Set by Application.Quit: the host should end.</summary>
        public static bool quit;
        internal static string pendingScene;
        internal static double time;
        internal static readonly List<(MonoBehaviour b, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(GameObject go, double due)> destroys = new List<(GameObject, double)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>An object that is not in the scene, to be cloned by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            objects.Remove(go);
            return go;
        }

        /// <summary>
        /// One frame of 1/60 s: Awake and Start before a behaviour's first Update, Update, due
        /// Invokes, falling and triggers, due Destroys, then a pending scene load, whose objects
        /// start at once.
        /// </summary>
        public static void Frame()
        {
            Time.unscaledDeltaTime = 1f / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            foreach (var b in objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList())
            {
                Call(b, "Update", null);
            }
            foreach (var due in invokes.Where(i => i.due <= time + 1e-4).ToList())
            {
                invokes.Remove(due);
                if (objects.Contains(due.b.gameObject))
                    Call(due.b, due.method, null);
            }
            Physics();
            foreach (var due in destroys.Where(d => d.due <= time + 1e-4).ToList())
            {
                destroys.Remove(due);
                objects.Remove(due.go);
            }
            if (pendingScene != null)
            {
                objects.RemoveAll(go => !go.kept);
                sceneName = pendingScene;
                pendingScene = null;
                scenes[sceneName]();
            }
            // So that a new scene has started before the host's next click.
            StartNew();
            touching.RemoveWhere(p => !objects.Contains(p.Item1.gameObject) || !objects.Contains(p.Item2.gameObject));
        }

        static void StartNew()
        {
            var live = objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
        }

        /// <summary>
        /// A non-kinematic body falls under gravity; two colliders that first overlap each get
        /// OnTriggerEnter2D with the other.
        /// </summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (var rb in objects.Select(go => go.GetComponent<Rigidbody2D>()).Where(rb => rb != null && !rb.isKinematic))
            {
                rb.velocity.y -= 9.81f * dt;
                rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
            }
            var colliders = objects.Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x;
                    float dy = a.transform.position.y - b.transform.position.y;
                    float r = a.radius + b.radius;
                    if (dx * dx + dy * dy > r * r)
                    {
                        touching.Remove((a, b));
                        touching.Remove((b, a));
                    }
                    else if (touching.Add((a, b)) && touching.Add((b, a)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                }
            }
        }

        /// <summary>Calls a method, public or not, with no argument or with value.</summary>
        internal static void Call(MonoBehaviour b, string name, object value)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
