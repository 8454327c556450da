// Stand-in for Unity's engine, which is not here: game objects, their components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj, float t)
        {
            // Only a game object can be destroyed here: a component passed in fails this cast,
            // unlike Unity, which destroys just that component.
            GameObject target = (GameObject)obj;
            Engine.After(target, t, () => Engine.Remove(target));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Engine.building)
            {
                Engine.Activate(this, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag that no active object carries gives null here, even one never defined, which
            // Unity rejects by throwing.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public Component AddComponent(Type componentType)
        {
            // No Awake or OnEnable runs for a component added here, unlike Unity, which calls them
            // at once when the object is active.
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object's component, else the first in its active descendants.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children.Where(child => found == null && child.gameObject.activeInHierarchy))
            {
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void Activated() { }

        internal virtual void Deactivated() { }
    }

    /// <summary>Positions are world positions; moving a transform moves its children with it.</summary>
    public class Transform : Component
    {
        Vector3 place;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 eulerAngles;

        public Transform parent { get; private set; }

        public Transform root => parent == null ? this : parent.root;

        public int childCount => children.Count;

        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 shift = value - place;
                place = value;
                children.ForEach(child => child.position += shift);
            }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            // Only a direct child with exactly that name is found, while Unity's Find also follows
            // paths with slashes.
            return children.FirstOrDefault(child => child.gameObject.name == n);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (!Engine.building && gameObject.activeInHierarchy)
                {
                    Enabled(value);
                }
            }
        }

        internal virtual void Enabled(bool value) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Activated()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            if (enabled) Engine.Send(this, "OnEnable");
        }

        internal override void Deactivated()
        {
            if (enabled) Engine.Send(this, "OnDisable");
        }

        internal override void Enabled(bool value)
        {
            Engine.Send(this, value ? "OnEnable" : "OnDisable");
        }

        public void Invoke(string methodName, float time)
        {
            Engine.After(gameObject, time, () => Engine.Send(this, methodName));
        }

        /// <summary>Runs the routine at once up to its first yield, then on from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
