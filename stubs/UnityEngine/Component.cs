// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour, with WaitForSeconds and
// RequireComponent. EngineHost sends the behaviours their messages (Start, Update, OnMouseDown...)
// and runs their coroutines and Invokes. `new` on a MonoBehaviour gives a component with no object.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// StartCoroutine returns nothing in this stub, unlike Unity, where it returns a Coroutine
        /// object that can be kept and passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            EngineHost.routines.RemoveAll(r => r.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
