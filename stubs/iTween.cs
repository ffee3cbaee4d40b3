// Stand-in for the iTween animation plug-in, written from its callers: each call spreads a change of
// position, rotation, scale, material alpha or audio pitch over "time" seconds in the frame loop, linearly,
// once, looping or back and forth.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps every tween in one static list that moves only when Step is called with a frame time,
/// unlike the real iTween, which adds a component to the target that runs each frame on its own;
/// easetype and keys such as delay are ignored here, so every change is linear and starts at once.
/// </summary>
public class iTween
{
    public enum EaseType { linear }

    public enum LoopType { none, loop, pingPong }

    internal enum Kind { Move, Rotate, Scale, Shake, Fade, Audio }

    internal sealed class Tween
    {
        internal GameObject target;
        internal Kind kind;
        internal Vector3 amount, offset;
        internal float duration, elapsed, applied, from, to;
        internal LoopType loop;
    }

    internal static readonly List<Tween> tweens = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd trailing argument is dropped silently here, whereas the real Hash logs an error
        // and returns null.
        for (var i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveBy(GameObject target, Hashtable args) => Add(target, Kind.Move, args);

    /// <summary>Amounts in turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args) => Add(target, Kind.Rotate, args);

    /// <summary>Multiplies the local scale by the amounts.</summary>
    public static void ScaleBy(GameObject target, Hashtable args) => Add(target, Kind.Scale, args);

    public static void ShakePosition(GameObject target, Vector3 amount, float time) =>
        tweens.Add(new Tween { target = target, kind = Kind.Shake, amount = amount, duration = time });

    /// <summary>Changes the alpha of the object's material.</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        var tween = Add(target, Kind.Fade, args);
        tween.from = target.GetComponent<Renderer>().material.color.a;
        tween.to = Number(args, "alpha", 0);
    }

    /// <summary>Changes the pitch of the object's AudioSource.</summary>
    public static void AudioTo(GameObject target, Hashtable args)
    {
        var tween = Add(target, Kind.Audio, args);
        tween.from = target.GetComponent<AudioSource>().pitch;
        tween.to = Number(args, "pitch", tween.from);
    }

    static float Number(Hashtable args, string key, float fallback) =>
        args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    static Tween Add(GameObject target, Kind kind, Hashtable args)
    {
        var tween = new Tween
        {
            target = target,
            kind = kind,
            amount = new Vector3(Number(args, "x", kind == Kind.Scale ? 1 : 0), Number(args, "y", kind == Kind.Scale ? 1 : 0),
                Number(args, "z", kind == Kind.Scale ? 1 : 0)),
            duration = Number(args, "time", 1),
            loop = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none,
        };
        tweens.Add(tween);
        return tween;
    }

    /// <summary>Advances every tween of a running object by dt seconds.</summary>
    internal static void Step(float dt)
    {
        foreach (var t in tweens.ToList())
        {
            if (!t.target) { tweens.Remove(t); continue; }
            if (!t.target.activeInHierarchy) continue;
            t.elapsed += dt;
            var d = t.duration;
            float f;
            if (d <= 0) f = 1;
            else if (t.loop == LoopType.loop) f = t.elapsed % d / d;
            else if (t.loop == LoopType.pingPong)
            {
                var phase = t.elapsed % (2 * d) / d;
                f = phase <= 1 ? phase : 2 - phase;
            }
            else f = Math.Min(t.elapsed / d, 1);
            var transform = t.target.transform;
            switch (t.kind)
            {
                case Kind.Move:
                    transform.position += t.amount * (f - t.applied);
                    break;
                case Kind.Rotate:
                    transform.rotation.eulerAngles += t.amount * (360 * (f - t.applied));
                    break;
                case Kind.Scale:
                    var s = transform.localScale;
                    transform.localScale = new Vector3(s.x * Ratio(t.amount.x, f, t.applied), s.y * Ratio(t.amount.y, f, t.applied),
                        s.z * Ratio(t.amount.z, f, t.applied));
                    break;
                case Kind.Shake:
                    var fade = 1 - f;
                    var offset = f >= 1 ? new Vector3() : new Vector3(UnityEngine.Random.Range(-1f, 1f) * t.amount.x * fade,
                        UnityEngine.Random.Range(-1f, 1f) * t.amount.y * fade, UnityEngine.Random.Range(-1f, 1f) * t.amount.z * fade);
                    transform.position += offset - t.offset;
                    t.offset = offset;
                    break;
                case Kind.Fade:
                    var material = t.target.GetComponent<Renderer>().material;
                    material.color = new Color(material.color.r, material.color.g, material.color.b, t.from + (t.to - t.from) * f);
                    break;
                case Kind.Audio:
                    t.target.GetComponent<AudioSource>().pitch = t.from + (t.to - t.from) * f;
                    break;
            }
            t.applied = f;
            if (t.loop == LoopType.none && t.elapsed >= d - 0.0001f) tweens.Remove(t);
        }
    }

    static float Ratio(float factor, float now, float before) => (1 + (factor - 1) * now) / (1 + (factor - 1) * before);
}
