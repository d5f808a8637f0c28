// Stand-in for the Unity engine, not the engine: the scene's objects and components, with only
// the members that the scripts in src/ and the host's side call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // False when null or destroyed, as the engine's objects test.
        public static implicit operator bool(Object o)
        {
            // Unlike Unity, this stub does not overload ==, so a destroyed object still compares
            // unequal to null; only this bool conversion treats it as gone.
            return o != null && !o.destroyed;
        }

        // Destroys a GameObject with its children.
        public static void Destroy(Object o)
        {
            // Unlike Unity, which destroys after the current frame and also accepts a lone
            // component, this stub marks everything at once and casts to GameObject, so passing a
            // component throws InvalidCastException.
            GameObject gameObject = (GameObject)o;
            foreach (Component c in gameObject.GetComponentsInChildren<Component>(true))
            {
                c.destroyed = true;
                c.gameObject.destroyed = true;
                Host.scene.Remove(c.gameObject);
            }
            gameObject.transform.SetParent(null);
        }

        // Clones the GameObject with its children and components; references inside the clone
        // point into the clone.
        public static Object Instantiate(Object original)
        {
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            source.cloneInto(clones, null);
            foreach (Object clone in clones.Values)
            {
                for (Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(clone);
                        if (value is Object && clones.ContainsKey((Object)value))
                            field.SetValue(clone, clones[(Object)value]);
                        else if (value is Object[])
                        {
                            Object[] items = (Object[])((Object[])value).Clone();
                            for (int i = 0; i < items.Length; i++)
                                if (items[i] != null && clones.ContainsKey(items[i]))
                                    items[i] = clones[items[i]];
                            field.SetValue(clone, items);
                        }
                    }
                }
            }
            return clones[original];
        }

        internal Object copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            collect(found, includeInactive);
            return found.ToArray();
        }

        private void collect<T>(List<T> found, bool includeInactive)
        {
            if (!active && !includeInactive)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.collect(found, includeInactive);
        }

        // The first active object of that name.
        public static GameObject Find(string name)
        {
            // Unlike Unity, a name containing slashes is not read as a path here; only whole names
            // match.
            return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal void cloneInto(Dictionary<Object, Object> clones, Transform parent)
        {
            GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
            clone.active = active;
            clones[this] = clone;
            clones[transform] = clone.transform;
            clone.transform.position = transform.position;
            clone.transform.localScale = transform.localScale;
            clone.transform.eulerAngles = transform.eulerAngles;
            clone.transform.SetParent(parent);
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)component.copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
                clones[component] = copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.cloneInto(clones, clone.transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unlike Unity, where position is in world space and follows the parent, these are plain
        /// fields that parenting never changes.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform parent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null)
                parent.children.Add(this);
        }

        // A direct child by name.
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public int GetSiblingIndex()
        {
            // Unity gives a root object its index among the scene's roots; this stub gives 0.
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }
    }
}
