// A plain stand-in for the Unity engine, which can't be had here; it is not Unity. It keeps the
// objects, their hierarchy and the values the game's scripts set, and sends the scripts their
// messages frame by frame as the host (Engine) asks. It draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// As in Unity, a destroyed object is false and equals null.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (!a && !b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones a GameObject with its children and components, or a ScriptableObject. References
        /// into the cloned hierarchy point at the clones; the clone joins the scene.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject go = original as GameObject;
            if (go == null)
            {
                // A Component passed in is made on its own, with no GameObject, and only its
                // fields are copied. Unity instead clones the component's whole GameObject and
                // returns the matching component of the clone.
                Object copy = (Object)Activator.CreateInstance(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            GameObject clone = CloneTree(go, null, map);
            clone.name = go.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            Engine.Refresh(clone);
            return (T)(Object)clone;
        }

        static GameObject CloneTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(go.name, go.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            clone.activeSelf = go.activeSelf;
            map[go] = clone;
            map[go.transform] = clone.transform;
            // Only local position, rotation and scale are copied, so a cloned RectTransform starts
            // with a zero anchoredPosition in this stub. Unity copies the whole RectTransform.
            clone.transform.localPosition = go.transform.localPosition;
            clone.transform.localRotation = go.transform.localRotation;
            clone.transform.localScale = go.transform.localScale;
            clone.transform.SetParentQuiet(parent);
            foreach (Component c in go.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = clone;
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).enabledSelf = b.enabledSelf;
                }
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in go.transform.children)
            {
                CloneTree(child.gameObject, clone.transform, map);
            }
            return clone;
        }

        /// <summary>
        /// Copies what Unity serializes: public and [SerializeField] fields of the game's types, and
        /// all the state of the engine's own components.
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool kept = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly;
                    if (kept && !f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            // Any other value, such as a list of strings or a [Serializable] class instance, is
            // shared by reference between original and copy in this stub. Unity copies serialized
            // lists, arrays and such class values.
            return value;
        }

        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.doomed.Add(obj);
            }
        }

        /// <summary>
        /// The active components of type T in the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.inScene && g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool asset;

        public Transform transform { get; private set; }

        public bool activeSelf { get; internal set; } = true;

        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(t);
            }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// A prefab (an asset) stays out of the scene: it gets no messages and outlives scene loads.
        /// </summary>
        internal bool inScene
        {
            get
            {
                Transform t = transform;
                while (t.parent != null)
                {
                    t = t.parent;
                }
                return !destroyed && !t.gameObject.asset;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Engine.Refresh(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }
    }

    public class Component : Object
    {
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

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf != value)
                {
                    enabledSelf = value;
                    Engine.Refresh(gameObject);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledSelf && gameObject.activeInHierarchy && gameObject.inScene; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn;

        /// <summary>
        /// Runs the routine to its first yield at once, then resumes it each frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Run(this, routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return Activator.CreateInstance<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        /// <summary>
        /// World position. The stand-in adds the parents' positions; their rotation and scale don't
        /// turn or stretch it.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Rotations are kept as Euler angles and add up down the hierarchy.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.euler; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Keeps the world position, as Unity's SetParent does by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            SetParentQuiet(p);
            position = world;
            Engine.Refresh(gameObject);
        }

        internal void SetParentQuiet(Transform p)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
