// A plain stand-in for the Unity engine: objects, components and the scene's object list.
// Written from the callers in src/ and example/; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>Copies the object with its components and children into the scene, named NAME(Clone).</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Clone(null, "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>The active objects, or the components of active objects, in the order they were created.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method, private or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo method = c.GetType().GetMethod(methodName, Engine.AnyInstance);
                if (method == null) continue;
                ParameterInfo[] parameters = method.GetParameters();
                Engine.Invoke(c, method, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value ?? 0, parameters[0].ParameterType) });
                received = true;
            }
            if (!received) throw new MissingMethodException($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        internal GameObject Clone(Transform parent, string suffix)
        {
            GameObject copy = new GameObject(name + suffix) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Skip(1)) copy.components.Add(c.Copy(copy));
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, "");
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>A copy with the same field values, on another object, not yet started.</summary>
        internal Component Copy(GameObject to)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = to;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the named IEnumerator method to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(string methodName) =>
            Engine.Resume((IEnumerator)GetType().GetMethod(methodName, Engine.AnyInstance).Invoke(this, null));
    }

    /// <summary>Position and rotation are plain values: local ones are the same, with no parent maths.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }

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
    }
}
