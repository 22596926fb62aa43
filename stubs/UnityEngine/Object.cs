// Stand-in for the Unity engine (UnityEngine): Object, GameObject and the component base classes that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Dead => destroyed;

        /// <summary>
        /// The original is cast to GameObject, so passing a component or any other Object throws
        /// InvalidCastException here, whereas Unity's Instantiate copies any Object.
        /// </summary>
        public static Object Instantiate(Object original) => Host.Clone((GameObject)original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone((GameObject)original, position, rotation);

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component or other Object passed in is left as it is,
            // whereas Unity's Destroy removes that component or asset.
            if (obj is GameObject go && !go.Dead) Host.doomed.Add(go);
        }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool prefab;

        /// <summary>
        /// Any string is accepted here, unlike Unity, whose tag setter throws for a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public GameObject gameObject => this;

        public bool activeSelf => self;

        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool InScene
        {
            get
            {
                Transform t = transform;
                while (t.parent != null) t = t.parent;
                return !Dead && !t.gameObject.prefab;
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject go in child.gameObject.Tree()) yield return go;
        }

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            if (value) Host.Awaken(this);
            else Host.StopRoutines(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object's components and those of its active children.</summary>
        public Component[] GetComponentsInChildren(Type type) =>
            Tree().Where(go => go == this || go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Host.SerializerDefaults(c);
            Attach(c);
            if (Host.live && InScene && activeInHierarchy) Host.Awaken(this);
            return c;
        }

        /// <summary>An active object by its path of names ("Root/Child").</summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject go in Host.Scene().Where(o => o.name == names[0] && o.activeInHierarchy))
            {
                Transform t = go.transform;
                for (int i = 1; t != null && i < names.Length; i++)
                    t = t.children.FirstOrDefault(c => c.gameObject.name == names[i] && c.gameObject.activeInHierarchy);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.Scene().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

        /// <summary>Calls the method on every behaviour of this object; no receiver, nothing happens.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Unity's SendMessage with a value and no options requires a receiver and logs an
            // error when none has the method; this stub logs nothing.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                Host.Send(mb, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        internal override bool Dead => destroyed || go == null || go.destroyed;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName, null), methodName);

        /// <summary>Stops the coroutines started by this name, as Unity does.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Host.routines.Where(r => r.owner == this && r.method == methodName)) c.done = true;
        }
    }

    public class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>World position; the parent's rotation and scale are not applied.</summary>
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        /// <summary>Setting it keeps the world position; as in Unity, an object never becomes its own ancestor.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                for (Transform t = value; t != null; t = t.parentT)
                    if (t == this) return;
                Vector3 world = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = world;
            }
        }

        internal void Adopt(Transform child)
        {
            child.parentT = this;
            children.Add(child);
        }

        internal void Leave()
        {
            parentT?.children.Remove(this);
            parentT = null;
        }

        public int childCount => children.Count;

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws its own UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];
    }
}
