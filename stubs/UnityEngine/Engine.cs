// Stand-in for the Unity engine, not the engine: the scenes and the frame loop that runs the
// scripts. There is no drawing, video or sound.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// One frame: the pending scene load; Start once on each new active script; Update on
        /// every active script; OnTriggerEnter2D on both sides of each new overlap; the Destroys.
        /// </summary>
        public static void Frame()
        {
            SceneManager.LoadPending();
            Input.NextFrame();
            var scripts = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.gameObject.activeSelf))
            {
                Call(script, "Update");
            }
            Triggers();
            foreach (var obj in Object.doomed)
            {
                SceneManager.objects.Remove(obj as GameObject);
                obj.destroyed = true;
            }
            Object.doomed.Clear();
        }

        static IEnumerable<GameObject> Active() => SceneManager.objects.Where(o => o.activeSelf);

        static void Triggers()
        {
            var colliders = Active().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    float dx = p.x - q.x, dy = p.y - q.y, reach = a.radius + b.radius;
                    if (dx * dx + dy * dy >= reach * reach)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!overlaps.Contains((a, b)))
                    {
                        Touch(a.gameObject, b);
                        Touch(b.gameObject, a);
                    }
                }
            }
            overlaps = now;
        }

        static void Touch(GameObject obj, Collider2D other)
        {
            foreach (var script in obj.components.OfType<MonoBehaviour>())
            {
                Call(script, "OnTriggerEnter2D", other);
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(method, flags)?.Invoke(script, args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Builds each scene by its name; play/ gives them.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        static string pending;

        /// <summary>
        /// The load happens at the start of the next frame. Names match without regard to case.
        /// </summary>
        public static void LoadScene(string name)
        {
            pending = name;
        }

        /// <summary>
        /// Every object of the old scene goes and the builder of the new one runs.
        /// </summary>
        public static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            sceneName = builders.Keys.First(k => string.Equals(k, pending, StringComparison.OrdinalIgnoreCase));
            pending = null;
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            builders[sceneName]();
        }
    }
}
