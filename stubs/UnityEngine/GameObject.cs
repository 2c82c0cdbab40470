// Stand-in for the Unity engine's GameObject: a named, tagged object of the current level with its
// transform and components. Find looks at the live objects of the level only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public static GameObject Find(string name)
        {
            return EngineHost.objects.Find(o => o.name == name);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(c => required.type.IsInstanceOfType(c)))
                {
                    AddComponent(required.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, whatever its access, on every behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!EngineHost.Broadcast(this, methodName, value))
            {
                EngineHost.Error("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        /// <summary>
        /// A copy in the scene: the same tag, transform, component values and children.
        /// </summary>
        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }
}
