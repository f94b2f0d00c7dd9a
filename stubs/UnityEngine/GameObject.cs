// Stands in for the Unity engine's objects, components and transforms: only what the game's
// scripts and the example call. The engine itself is not rebuilt.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene's objects in one static list, which Engine.Frame clears on each scene load;
    /// each object keeps its own components, and transforms link into a parent tree.
    /// </summary>
    public class GameObject
    {
        /// <summary>The objects of the scene now loaded, in the order they were made.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => active = value;

        public static GameObject Find(string name) => scene.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Vector3 position => parent == null ? localPosition : new Vector3(parent.position.n + System.Numerics.Vector3.Transform(localPosition.n, parent.rotation.q));

        public Quaternion rotation
        {
            get => parent == null ? localRotation : new Quaternion(parent.rotation.q * localRotation.q);
            set => localRotation = parent == null ? value : new Quaternion(System.Numerics.Quaternion.Inverse(parent.rotation.q) * value.q);
        }

        /// <summary>
        /// Keeps localPosition as it is, unlike Unity, whose SetParent keeps the world position by
        /// default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(c => c.name == name);
    }

    public class RectTransform : Transform
    {
    }
}
