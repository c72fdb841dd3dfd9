// Stand-in for Unity's objects (UnityEngine): game objects, components and the scripts' lifecycle
// (Awake, Start, Update, OnDestroy) as the engine runs them. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            // Only game objects can be copied here, so a component passed in fails the cast. Unity
            // instead clones the component's whole object and returns the copied component.
            GameObject clone = copy((GameObject)original, copies);
            foreach (object made in copies.Values)
            {
                for (Type type = made.GetType(); type != typeof(Component) && type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(made);
                        if (value != null && copies.ContainsKey(value))
                        {
                            field.SetValue(made, copies[value]);
                        }
                    }
                }
            }
            clone.name = original.name + "(Clone)";
            Host.roots.Add(clone);
            clone.awaken();
            return clone;
        }

        static GameObject copy(GameObject source, Dictionary<object, object> copies)
        {
            GameObject target = new GameObject(source.name, false);
            target.activeSelf = source.activeSelf;
            target.transform.localScale = source.transform.localScale;
            target.transform.localPosition = source.transform.localPosition;
            copies[source] = target;
            copies[source.transform] = target.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // MemberwiseClone copies every field and shares lists and arrays with the source.
                // Unity copies only serialized fields, copies each list or array anew, and leaves
                // the other fields at their initial values.
                Component made = (Component)component.MemberwiseClone();
                made.gameObject = target;
                made.awoken = false;
                made.started = false;
                target.components.Add(made);
                copies[component] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                copy(child.gameObject, copies).transform.parent = target.transform;
            }
            return target;
        }

        public static void Destroy(Object target)
        {
            GameObject gameObject = target as GameObject;
            // Only a game object is destroyed here, and at once. Unity also removes a component
            // passed in, and it waits until the end of the frame.
            if (gameObject == null)
            {
                return;
            }
            gameObject.transform.detach();
            gameObject.destroy();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in Host.roots)
            {
                if (root.activeSelf)
                {
                    foreach (Component component in root.transform.GetComponentsInChildren<Component>())
                    {
                        if (type.IsInstanceOfType(component))
                        {
                            return component;
                        }
                    }
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        readonly Transform ownTransform;

        public GameObject(string name) : this(name, true)
        {
        }

        // A prefab's objects and a copy in the making stay out of the scene until they are placed.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            activeSelf = true;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            if (inScene)
            {
                Host.roots.Add(this);
            }
        }

        public bool activeSelf { get; internal set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null ? Host.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                component.awake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            // Only Awake runs here, whereas Unity also sends OnEnable on activation and OnDisable
            // on deactivation.
            activeSelf = value;
            awaken();
        }

        public void SendMessage(string methodName)
        {
            // A message that no component handles does nothing here, whereas Unity by default logs
            // an error.
            foreach (Component component in components.ToArray())
            {
                component.call(methodName);
            }
        }

        // Awake for each component that comes alive, children with it.
        internal void awaken()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                if (!component.awoken && !component.destroyed)
                {
                    component.awake();
                }
            }
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.awaken();
            }
        }

        internal void destroy()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
                if (component.awoken)
                {
                    component.call("OnDestroy");
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.destroy();
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        // Itself and its active children.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in gameObject.components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found.AddRange(child.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        internal void awake()
        {
            awoken = true;
            call("Awake");
        }

        internal void call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable<Transform>
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (ReferenceEquals(value, parentTransform))
                {
                    return;
                }
                // Local position and scale stay as they are here. By default Unity keeps the world
                // position instead and changes the local values.
                detach();
                parentTransform = value;
                if (value is null)
                {
                    Host.roots.Add(gameObject);
                }
                else
                {
                    value.children.Add(this);
                }
                gameObject.awaken();
            }
        }

        internal void detach()
        {
            if (parentTransform is null)
            {
                Host.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
        }

        public IEnumerator<Transform> GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
