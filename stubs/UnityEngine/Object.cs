// Stand-in for the Unity engine, not the engine: the objects of a scene and their components,
// with only what the scripts of src/ and the builders of play/ call.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly List<Object> doomed = new List<Object>();

        /// <summary>
        /// Clones a GameObject with copies of its components and their field values.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.components.Clear();
            foreach (var component in original.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour script)
                {
                    script.started = false;
                }
                clone.components.Add(copy);
            }
            return clone;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Instantiate(original);
            clone.transform.position = position;
            return clone;
        }

        /// <summary>
        /// Takes effect at the end of the frame; from then on the object compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
    }

    /// <summary>
    /// A new GameObject joins the open scene; a prefab is kept outside any scene and only cloned.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab)
            {
                SceneManager.objects.Add(this);
            }
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) =>
            SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            SceneManager.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    /// <summary>
    /// Start, Update and OnTriggerEnter2D are found by name and called by Engine.Frame.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    /// <summary>
    /// A circle of the set radius about its object, for trigger overlap.
    /// </summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}
