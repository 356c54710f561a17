// Stand-in for the Unity engine's scene objects: GameObject, components, behaviours and transforms.
// Only the members that src/ and the example call; no rendering or physics beyond Rigidbody velocity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies only the name, tag, position and rotation into a new empty object; Unity also
        /// copies the original's components and children.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !Engine.loading) Engine.Wake(this, true);
        }

        /// <summary>
        /// The name is matched whole, unlike Unity, which reads a name containing '/' as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A behaviour added outside a scene load gets no Awake until SetActive(true) is called,
        /// unlike Unity, which calls Awake at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The components of type T on this object and its active descendants.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(gameObject.components.OfType<T>());
            foreach (var child in transform.children.Where(c => c.gameObject.activeInHierarchy))
                found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        /// <summary>Finds a message such as Update or OnTriggerEnter by name and calls it, if this script has it.</summary>
        internal void Send(string message, object value = null)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            var args = method.GetParameters().Length == 1 ? new[] { value } : null;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>Plain offsets: a parent's rotation and scale don't carry over to its children.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>A direct child by name, inactive ones too.</summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        /// <summary>
        /// Adds the angles to the stored Euler angles. Unity composes the turn as a quaternion in
        /// local space, which gives the same result only for turns about the same single axis.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
    }
}
