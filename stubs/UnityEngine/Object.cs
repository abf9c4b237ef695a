// stand-in for the unity engine: objects, components and transforms
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // the object goes at the end of the frame, with its children
        public static void Destroy(Object obj)
        {
            // The cast accepts only GameObjects, so a component throws here, whereas Unity's
            // Destroy removes just that component.
            Engine.dying.Add((GameObject)obj);
        }

        // copies the component's object with its tag and each component's fields
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Components are cloned shallowly and children are skipped, so copied references still
            // point at the original's objects. Unity copies the whole hierarchy and remaps
            // references within it.
            GameObject from = (original as Component).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.components.Clear();
            foreach (Component component in from.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(object)copy.components[from.components.IndexOf(original as Component)];
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        // a new object joins the current scene, its transform first
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;
        private Vector3 offset;
        private Transform up;

        // a child keeps its offset from its parent
        public Vector3 position
        {
            // Only the parent's position is added here, whereas Unity also applies the parent's
            // rotation and scale.
            get { return up == null ? offset : up.position + offset; }
            set { offset = up == null ? value : value - up.position; }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 at = position;
                up = value;
                position = at;
            }
        }

        // moves along the object's own axes
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }
    }
}
