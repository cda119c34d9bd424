// A plain stand-in for the Unity engine (not the engine): objects, components and their life cycle.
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
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, because the cast throws for anything else;
            // Unity also clones a component along with its whole object.
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(null, clones);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in clones)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, clones);
            clone.WakeUp();
            return clone;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = (GameObject)Instantiate(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        /// <summary>
        /// The object goes only when a Host.Frame reaches its time, and that frame casts it to
        /// GameObject, so a single component cannot be destroyed here as it can in Unity.
        /// </summary>
        public static void Destroy(Object o, float t) { Host.pendingDestroys.Add((o, Host.time + t)); }

        // Every field below Component but the life cycle's is copied; references into the cloned
        // tree point at the clones.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> clones)
        {
            // Private and non-serialized fields are copied too, unlike Unity, which copies only
            // serialized ones; lists and other reference values end up shared by the original and
            // the clone.
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.DeclaringType != typeof(MonoBehaviour)))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && clones.ContainsKey(o))
                        value = clones[o];
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object item && clones.ContainsKey(item))
                                copy.SetValue(clones[item], i);
                        value = copy;
                    }
                    field.SetValue(to, value);
                }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool isAsset;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only Awake is ever sent in this stub; OnEnable and OnDisable never run, unlike in
            // Unity.
            activeSelf = value;
            WakeUp();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            WakeUp();
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        // Awake runs once for each behaviour of an active object of the scene, and of its children.
        internal void WakeUp()
        {
            if (isAsset || destroyed || !activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.SendMessage("Awake");
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.WakeUp();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject clone = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            clones[this] = clone;
            clones[transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                clones[component] = copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(clone.transform, clones);
            return clone;
        }

        internal void DestroyNow()
        {
            destroyed = true;
            Host.scene.Remove(this);
            foreach (Component component in components)
                component.destroyed = true;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // The engine's messages are found by name at any access level, the most derived first.
        internal void SendMessage(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, so a world position is just the sum of
            // the local positions up the chain, unlike in Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        // As in the engine, a new parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
                gameObject.WakeUp();
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Angles are added axis by axis here, while Unity composes rotations; the two agree
            // only when all rotation is about a single axis.
            Vector3 e = localRotation.eulerAngles;
            localRotation = Quaternion.Euler(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
