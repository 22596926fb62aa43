// Stand-in for the Unity engine (UnityEngine): the host's side, which runs frames at a fixed step, feeds the mouse and lists what is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal static bool live;
        internal static double time;
        static int frame;

        /// <summary>Runs each frame after Update (the tween engine hooks in here).</summary>
        public static event Action AfterUpdate;

        /// <summary>Keeps an object and its children out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        /// <summary>Loads the built scene: every Awake, then frames may run.</summary>
        public static void Begin()
        {
            live = true;
            foreach (GameObject go in Scene().Where(o => o.transform.parent == null).ToList()) Awaken(go);
        }

        /// <summary>Drops the whole scene, for a new one.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            live = false;
            time = 0;
            Input.held = Input.wasHeld = false;
        }

        internal static IEnumerable<GameObject> Scene() => objects.Where(go => go.InScene).ToList();

        internal static IEnumerable<BoxCollider> Colliders() =>
            Scene().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<BoxCollider>()).Where(b => b.enabled);

        public static void Press(float x, float y)
        {
            Move(x, y);
            Input.held = true;
        }

        public static void Move(float x, float y) => Input.mousePosition = Camera.main.WorldToScreenPoint(x, y);

        public static void Release() => Input.held = false;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // Unlike Unity, no FixedUpdate or LateUpdate is sent at any point in the frame.
            frame++;
            time += FrameTime;
            Triggers();
            List<MonoBehaviour> behaviours = Scene().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in behaviours.Where(b => !b.started))
            {
                if (mb.Dead || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                Send(mb, "Start", null);
            }
            foreach (MonoBehaviour mb in behaviours.Where(b => b.started))
                if (!mb.Dead && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update", null);
            AfterUpdate?.Invoke();
            foreach (Coroutine c in routines.ToList())
            {
                if (c.done || c.owner.Dead) c.done = true;
                else if (c.waitFor != null ? c.waitFor.done : c.frame < frame && time >= c.wakeTime - 1e-6) Step(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (GameObject go in doomed.ToList()) Kill(go);
            doomed.Clear();
            Input.wasHeld = Input.held;
        }

        static void Kill(GameObject root)
        {
            // Destroyed objects are removed without OnDisable or OnDestroy, which Unity sends to
            // their behaviours.
            if (root.destroyed) return;
            StopRoutines(root);
            root.transform.Leave();
            foreach (GameObject go in root.Tree().ToList()) go.destroyed = true;
            objects.RemoveAll(go => go.destroyed);
        }

        /// <summary>Sends OnTriggerEnter to both objects of a pair of boxes that start to overlap, OnTriggerExit when they stop.</summary>
        static void Triggers()
        {
            // Every overlapping pair of enabled boxes fires here. Unity fires trigger messages
            // only when one collider of the pair is marked as a trigger and one of the two carries
            // a Rigidbody.
            List<BoxCollider> boxes = Colliders().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            }
            foreach ((BoxCollider a, BoxCollider b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (a.Dead || b.Dead) continue;
                a.gameObject.SendMessage("OnTriggerExit", b);
                b.gameObject.SendMessage("OnTriggerExit", a);
            }
            touching = now;
        }

        /// <summary>
        /// Only Awake is sent here, while Unity follows each Awake with OnEnable.
        /// </summary>
        internal static void Awaken(GameObject root)
        {
            if (!live || !root.InScene) return;
            foreach (GameObject go in root.Tree().Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
                {
                    mb.awoken = true;
                    Send(mb, "Awake", null);
                }
        }

        internal static void StopRoutines(GameObject root)
        {
            var owners = new HashSet<Component>(root.Tree().SelectMany(go => go.components));
            foreach (Coroutine c in routines.Where(r => owners.Contains(r.owner))) c.done = true;
        }

        /// <summary>Unity's serializer never leaves a component's public list or array null.</summary>
        internal static void SerializerDefaults(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                    f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                MethodInfo best = found.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? found.FirstOrDefault();
                if (best != null) return best;
            }
            return null;
        }

        /// <summary>Calls a method by name, whatever its access; an exception is logged and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name, arg != null);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null
                : new[] { arg == null ? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null)
                    : ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>A method that returns IEnumerator is started as a coroutine.</summary>
        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            if (Call(mb, name, arg) is IEnumerator routine) StartRoutine(mb, routine, null);
        }

        static void LogException(Exception e) =>
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string method)
        {
            var c = new Coroutine { owner = owner, body = body, method = method };
            if (body == null) c.done = true;
            else if (!owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                c.done = true;
            }
            else
            {
                routines.Add(c);
                Step(c);
            }
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.body.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                c.done = true;
                return;
            }
            c.frame = frame;
            c.waitFor = c.body.Current as Coroutine;
            c.wakeTime = time + (c.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Copies the hierarchy with its components' public fields; references inside it point at the copies.</summary>
        internal static Object Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            // Only public fields that are not read-only are copied. Unity's Instantiate also
            // copies private fields marked SerializeField.
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsInitOnly))
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            copy.name = original.name + "(Clone)";
            copy.transform.position = position ?? original.transform.position;
            copy.transform.rotation = rotation ?? original.transform.rotation;
            Awaken(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, self = source.self };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
                copy.transform.Adopt(CopyTree(child.gameObject, map).transform);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>What a player would see, front to back: each active object with a visible sprite or text.</summary>
        public static string Show()
        {
            var lines = new List<(float z, string line)>();
            foreach (GameObject go in Scene().Where(o => o.activeInHierarchy))
            {
                var parts = new StringBuilder();
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if (sr != null && sr.enabled && sr.color.a > 0) parts.Append(" sprite " + (sr.sprite != null ? sr.sprite.name : "none"));
                TextMesh tm = go.GetComponent<TextMesh>();
                if (tm != null && tm.color.a > 0 && tm.text != "") parts.Append(" text \"" + tm.text.Replace("\n", " ") + "\" " + tm.color);
                foreach (Component c in go.components.Where(c => !(c is TextMesh)))
                    if (c.GetType().GetField("text")?.GetValue(c) is string text && text != "") parts.Append(" text \"" + text + "\"");
                if (parts.Length == 0) continue;
                Transform parent = go.transform.parent;
                string name = parent != null && parent.GetComponent<SpriteRenderer>() != null ? parent.gameObject.name + "/" + go.name : go.name;
                lines.Add((go.transform.position.z, name + " " + go.transform.position + parts));
            }
            return string.Join("\n", lines.OrderBy(l => l.z).Select(l => l.line));
        }
    }
}
