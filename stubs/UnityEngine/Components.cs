// Stand-in for the Unity engine (UnityEngine): renderers, text, sound, colliders, camera, physics, input, time, log and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    /// <summary>No audio device here: a sound that plays unmuted prints a line.</summary>
    public class AudioSource : MonoBehaviour
    {
        public bool mute;
        public bool playOnAwake;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Here playOnAwake plays at this behaviour's first Start, on the next frame. Unity plays
        /// it as soon as the source is enabled.
        /// </summary>
        void Start()
        {
            if (playOnAwake) Play();
        }

        public void Play()
        {
            isPlaying = true;
            if (!mute) Console.WriteLine("[sound] " + gameObject.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>The world box is position + center +- size / 2.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Holds(float x, float y)
        {
            Vector3 c = transform.position + center;
            return Math.Abs(x - c.x) <= size.x / 2 && Math.Abs(y - c.y) <= size.y / 2;
        }

        /// <summary>
        /// Boxes here are axis-aligned and ignore the object's rotation and scale, which Unity's
        /// colliders take into account.
        /// </summary>
        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position + center, b = other.transform.position + other.center;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    /// <summary>An orthographic camera looking along +z on a fixed screen.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen size is fixed at 720 by 1280, whereas Unity's camera uses the real screen
        /// size.
        /// </summary>
        public const float ScreenWidth = 720, ScreenHeight = 1280;
        public float orthographicSize = 5;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float HalfWidth => orthographicSize * ScreenWidth / ScreenHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / ScreenWidth * 2 - 1) * HalfWidth, c.y + (p.y / ScreenHeight * 2 - 1) * orthographicSize, c.z + p.z);
        }

        internal Vector3 WorldToScreenPoint(float x, float y)
        {
            Vector3 c = transform.position;
            return new Vector3(((x - c.x) / HalfWidth + 1) / 2 * ScreenWidth, ((y - c.y) / orthographicSize + 1) / 2 * ScreenHeight, 0);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0, 0, 1) };
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider on an active object along +z.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            // The direction argument is ignored and only box colliders are tested. Unity casts
            // along the given direction and hits every collider type.
            hit = new RaycastHit();
            foreach (BoxCollider box in Host.Colliders().Where(b => b.Holds(origin.x, origin.y))
                .OrderBy(b => b.transform.position.z + b.center.z - b.size.z / 2))
            {
                if (box.transform.position.z + box.center.z + box.size.z / 2 < origin.z) continue;
                hit.collider = box;
                return true;
            }
            return false;
        }
    }

    public static class Input
    {
        internal static bool held, wasHeld;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;

        public static bool GetMouseButton(int button) => button == 0 && held;
    }

    public static class Time
    {
        /// <summary>
        /// Every frame here lasts a fixed 0.02 seconds, where Unity measures the real time between
        /// frames.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, one name=value line a key.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                        foreach (string line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;

        public static void SetInt(string key, int value) => Set(key, value.ToString());

        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : string.Empty;

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }
}
