// Stand-in for the iTween animation plugin: a small tween engine written from the game's calls, running on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutQuad }

    public enum LoopType { none, loop, pingPong }

    static readonly List<iTween> running = new List<iTween>();
    static readonly System.Random random = new System.Random();

    readonly GameObject target;
    readonly string kind;
    readonly Hashtable args;
    readonly Action<iTween, float> apply;
    float elapsed;
    bool begun;
    Vector3 from;
    float fromValue;

    static iTween()
    {
        Host.AfterUpdate += Tick;
    }

    iTween(GameObject target, string kind, Hashtable args, Action<iTween, float> apply)
    {
        this.target = target;
        this.kind = kind;
        this.args = args;
        this.apply = apply;
    }

    /// <summary>Keys are matched without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // With an odd count, the last argument is left out of the table here, whereas iTween logs
        // an error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    float Number(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    Vector3 Towards(Vector3 start) => new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));

    bool Local => args.ContainsKey("islocal") && (bool)args["islocal"];

    public static void MoveTo(GameObject target, Hashtable args) =>
        Start(target, "move", args, (t, k) =>
        {
            if (!t.begun) t.from = t.Local ? target.transform.localPosition : target.transform.position;
            Vector3 p = Lerp(t.from, t.Towards(t.from), k);
            if (t.Local) target.transform.localPosition = p;
            else target.transform.position = p;
        });

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Start(target, "scale", args, (t, k) =>
        {
            if (!t.begun) t.from = target.transform.localScale;
            target.transform.localScale = Lerp(t.from, t.Towards(t.from), k);
        });

    public static void RotateTo(GameObject target, Hashtable args) =>
        Start(target, "rotate", args, (t, k) =>
        {
            if (!t.begun) t.from = target.transform.rotation.eulerAngles;
            target.transform.rotation = Quaternion.Euler(Lerp(t.from, t.Towards(t.from), k));
        });

    /// <summary>The alpha of the object's and its children's sprites and texts.</summary>
    public static void FadeTo(GameObject target, Hashtable args) =>
        Start(target, "fade", args, (t, k) =>
        {
            Component[] sprites = target.GetComponentsInChildren(typeof(SpriteRenderer)), texts = target.GetComponentsInChildren(typeof(TextMesh));
            if (!t.begun) t.fromValue = sprites.Length > 0 ? ((SpriteRenderer)sprites[0]).color.a : texts.Length > 0 ? ((TextMesh)texts[0]).color.a : 1;
            float a = t.fromValue + (t.Number("alpha", 0) - t.fromValue) * k;
            foreach (SpriteRenderer s in sprites) s.color = new Color(s.color.r, s.color.g, s.color.b, a);
            foreach (TextMesh s in texts) s.color = new Color(s.color.r, s.color.g, s.color.b, a);
        });

    /// <summary>Swings the scale by the amount and back to where it started.</summary>
    public static void PunchScale(GameObject target, Hashtable args) =>
        Start(target, "punchscale", args, (t, k) =>
        {
            if (!t.begun) t.from = target.transform.localScale;
            target.transform.localScale = t.from + (Vector3)t.args["amount"] * (float)(Math.Sin(k * Math.PI * 2) * (1 - k));
        });

    /// <summary>Shakes the position by up to the amounts given and leaves it where it started.</summary>
    public static void ShakePosition(GameObject target, Hashtable args) =>
        Start(target, "shake", args, (t, k) =>
        {
            if (!t.begun) t.from = target.transform.position;
            float f = k < 1 ? (float)(random.NextDouble() * 2 - 1) * (1 - k) : 0;
            target.transform.position = t.from + new Vector3(t.Number("x", 0), t.Number("y", 0), t.Number("z", 0)) * f;
        });

    /// <summary>Sends each frame's value between from and to as "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args) =>
        Start(target, "value", args, (t, k) =>
        {
            float v = t.Number("from", 0) + (t.Number("to", 0) - t.Number("from", 0)) * k;
            if (t.args["onupdate"] is string method) target.SendMessage(method, v);
        });

    /// <summary>Ends every tween on the object, with no callbacks.</summary>
    public static void Stop(GameObject target) => running.RemoveAll(t => t.target == target);

    static void Start(GameObject target, string kind, Hashtable args, Action<iTween, float> apply)
    {
        Stop(target, kind);
        running.Add(new iTween(target, kind, args, apply));
    }

    static void Stop(GameObject target, string kind) => running.RemoveAll(t => t.target == target && t.kind == kind);

    static Vector3 Lerp(Vector3 a, Vector3 b, float k) => a + (b - a) * k;

    static void Tick()
    {
        running.RemoveAll(t => t.target == null);
        foreach (iTween t in running.ToList())
        {
            if (!running.Contains(t) || !t.target.activeInHierarchy) continue;
            t.elapsed += Time.deltaTime;
            float delay = t.Number("delay", 0), time = t.Number("time", 1);
            if (t.elapsed < delay) continue;
            float k = time <= 0 ? 1 : Math.Min(1, (t.elapsed - delay) / time);
            LoopType loop = t.args["looptype"] is LoopType l ? l : LoopType.none;
            if (loop == LoopType.loop) k = time <= 0 ? 1 : ((t.elapsed - delay) / time) % 1;
            if (loop == LoopType.pingPong) k = time <= 0 ? 1 : 1 - Math.Abs(((t.elapsed - delay) / time) % 2 - 1);
            // Any ease other than linear, a missing one included, becomes easeOutQuad, k*(2-k);
            // for example, k 0.5 gives 0.75. iTween instead defaults to easeOutExpo and applies
            // each named ease type.
            float eased = t.args["easetype"] is EaseType e && e == EaseType.linear ? k : k * (2 - k);
            t.apply(t, eased);
            t.begun = true;
            if (k < 1 || loop != LoopType.none) continue;
            running.Remove(t);
            if (t.args["oncomplete"] is string method)
            {
                GameObject receiver = t.args["oncompletetarget"] as GameObject ?? t.target;
                if (receiver) receiver.SendMessage(method, t.args["oncompleteparams"]);
            }
        }
    }
}
