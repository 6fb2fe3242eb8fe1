// Stand-in for the iTween plug-in: Hashtable-driven tweens run by an iTween component added to the target GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub runs only MoveTo, RotateTo, ScaleTo, ColorTo and ShakeRotation. Besides each method's
/// target value, it reads only time, delay, islocal, easetype and the onupdate and oncomplete
/// callbacks. Keys that iTween also honours, such as speed, looptype, ignoretimescale and onstart,
/// are ignored, so each tween plays once over its time in scaled time.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }

    static readonly List<iTween> tweens = new List<iTween>();

    Hashtable args;
    string kind, method;
    float time = 1f, delay, elapsedDelay, percentage;
    EaseType easeType = EaseType.easeOutExpo;
    bool isLocal, isRunning, disposed;
    Vector3 from, to;
    Color colorFrom, colorTo;
    Func<Color> getColor;
    Action<Color> setColor;

    // ---- public API ----
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h.Add(args[i], args[i + 1]);
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
    /// <summary>
    /// Unlike iTween, which skips children when includechildren is false, this stub always starts a
    /// copy of the tween on every descendant, each marked ischild so that only the top object sends
    /// callbacks.
    /// </summary>
    public static void ColorTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null) return;
        var clean = Clean(args);
        foreach (Transform child in target.transform)
            {
                var copy = (Hashtable)clean.Clone();
                copy["ischild"] = true;
                ColorTo(child.gameObject, copy);
            }
        Launch(target, clean, "color", "to");
    }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), "shake", "rotation"); }

    public static void Stop() { foreach (var t in Live()) t.Dispose(); }
    public static void Stop(GameObject target) { if (target != null) foreach (var t in target.GetComponents<iTween>()) t.Dispose(); }
    /// <summary>
    /// iTween pairs Pause with Resume; this stub has no Resume, so a paused tween stays frozen
    /// until its component is enabled again or it is stopped.
    /// </summary>
    public static void Pause() { foreach (var t in Live()) t.enabled = false; }
    public static int Count() { return Live().Count; }
    public static int Count(GameObject target) { return target == null ? 0 : Array.FindAll(target.GetComponents<iTween>(), t => !t.disposed).Length; }

    static List<iTween> Live() { tweens.RemoveAll(t => t == null || t.disposed); return new List<iTween>(tweens); }

    // ---- launch: keys are case-insensitive, ints/doubles become floats, null values are dropped ----
    static Hashtable Clean(Hashtable args)
    {
        var clean = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
        {
            if (e.Value == null) continue;
            object v = e.Value is int i ? (float)i : e.Value is double d ? (float)d : e.Value;
            clean[e.Key.ToString().ToLowerInvariant()] = v;
        }
        return clean;
    }

    static void Launch(GameObject target, Hashtable args, string kind, string method)
    {
        if (target == null || args == null) return;
        var t = target.AddComponent<iTween>();
        t.args = Clean(args);
        t.kind = kind;
        t.method = method;
        t.time = t.F("time", 1f);
        t.delay = t.F("delay", 0f);
        t.isLocal = t.args["islocal"] is bool l && l;
        t.easeType = Parse(t.args["easetype"], EaseType.easeOutExpo);
        tweens.Add(t);
    }

    static T Parse<T>(object v, T def) where T : struct
    {
        if (v is T e) return e;
        if (v is string s && Enum.TryParse(s, true, out T parsed)) return parsed;
        return def;
    }

    float F(string key, float def) { return args[key] is float f ? f : def; }

    // ---- frame loop ----
    void Update()
    {
        if (args == null || disposed) { if (args == null && !disposed) { disposed = true; Destroy(this); } return; }
        float dt = Time.deltaTime;
        if (!isRunning)
        {
            elapsedDelay += dt;
            if (elapsedDelay < delay) return;
            dt = elapsedDelay - delay;
            if (!TweenStart()) return;
        }
        percentage += time > 0f ? dt / time : 1f;
        if (percentage >= 1f) { TweenComplete(); return; }
        Apply(percentage);
        CallBack("onupdate");
    }

    bool TweenStart()
    {
        if (!ConflictCheck()) return false;
        GenerateTargets();
        isRunning = true;
        return true;
    }

    // A new tween of the same type and method replaces a running one; an identical one is dropped instead.
    bool ConflictCheck()
    {
        foreach (var other in GetComponents<iTween>())
        {
            if (other == this || other.disposed) continue;
            if (!other.isRunning || other.kind != kind) continue;
            if (SameArgs(other.args, args)) { Dispose(); return false; }
            other.Dispose();
            return true;
        }
        return true;
    }

    static bool SameArgs(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry e in b)
            if ((string)e.Key != "id" && (!a.ContainsKey(e.Key) || !Equals(a[e.Key], e.Value))) return false;
        return true;
    }

    void GenerateTargets()
    {
        var tr = transform;
        switch (kind + method)
        {
            case "moveto":
                from = isLocal ? tr.localPosition : tr.position;
                to = args["position"] is Vector3 pv ? pv : from;
                break;
            case "shakerotation":
                from = tr.eulerAngles;
                to = args["amount"] is Vector3 a ? a : Vector3.zero;
                break;
            case "rotateto":
                from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                to = args["rotation"] is Vector3 rv ? rv : from;
                to = new Vector3(Wrap(from.x, to.x), Wrap(from.y, to.y), Wrap(from.z, to.z));
                break;
            case "scaleto":
                from = tr.localScale;
                to = args["scale"] is Vector3 sv ? sv : from;
                break;
            case "colorto":
                FindColor();
                colorFrom = getColor != null ? getColor() : Color.white;
                // Only the a key shapes the target here: red, green and blue stay at the start
                // color, whereas iTween also reads color and r, g, b keys. Without a, the tween
                // keeps the start color throughout.
                colorTo = new Color(colorFrom.r, colorFrom.g, colorFrom.b, F("a", colorFrom.a));
                break;
        }
    }

    // Rotation targets more than half a turn away are brought one turn closer, as iTween does.
    static float Wrap(float start, float end)
    {
        if (end - start > 180f) return end - 360f;
        if (end - start < -180f) return end + 360f;
        return end;
    }

    void FindColor()
    {
        var graphic = GetComponent<UnityEngine.UI.Graphic>();
        var sprite = GetComponent<SpriteRenderer>();
        var rend = GetComponent<Renderer>();
        var light = GetComponent<Light>();
        if (graphic != null) { getColor = () => graphic.color; setColor = c => graphic.color = c; }
        else if (sprite != null) { getColor = () => sprite.color; setColor = c => sprite.color = c; }
        else if (rend != null) { getColor = () => rend.material.color; setColor = c => rend.material.color = c; }
        else if (light != null) { getColor = () => light.color; setColor = c => light.color = c; }
    }

    void Apply(float p)
    {
        var tr = transform;
        float e = Ease(easeType, p);
        Vector3 v = from + (to - from) * e;
        switch (kind + method)
        {
            case "moveto": if (isLocal) tr.localPosition = v; else tr.position = v; break;
            case "rotateto": if (isLocal) tr.localRotation = Quaternion.Euler(v); else tr.rotation = Quaternion.Euler(v); break;
            case "scaleto": tr.localScale = v; break;
            case "colorto": setColor?.Invoke(colorFrom + (colorTo - colorFrom) * e); break;
            case "shakerotation":
                float k = 1f - p;
                tr.eulerAngles = from;
                if (p < 1f) tr.Rotate(new Vector3(UnityEngine.Random.Range(-to.x, to.x) * k, UnityEngine.Random.Range(-to.y, to.y) * k, UnityEngine.Random.Range(-to.z, to.z) * k), Space.Self);
                break;
        }
    }

    void TweenComplete()
    {
        percentage = 1f;
        Apply(1f);
        Dispose();
        CallBack("oncomplete");
    }

    void CallBack(string name)
    {
        if (args == null || args.ContainsKey("ischild") || !(args[name] is string message) || message.Length == 0) return;
        var target = args[name + "target"] as GameObject;
        if (ReferenceEquals(target, null)) target = gameObject;
        if (target == null) return;
        // The message is sent with no argument; iTween passes the value under oncompleteparams or
        // onupdateparams, which this stub never reads.
        target.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
    }

    void Dispose()
    {
        if (disposed) return;
        disposed = true;
        isRunning = false;
        tweens.Remove(this);
        Destroy(this);
    }

    void OnDestroy() { disposed = true; tweens.Remove(this); }

    // ---- eases: f(0) = 0, f(1) = 1 ----
    static float Ease(EaseType ease, float t)
    {
        if (t <= 0f) return 0f;
        if (t >= 1f) return 1f;
        const float s = 1.70158f, PI = Mathf.PI;
        float u;
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return -t * (t - 2f);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: u = t - 1f; return u * u * u + 1f;
            case EaseType.easeInOutCubic: if (t < 0.5f) return 4f * t * t * t; u = 2f * t - 2f; return 0.5f * u * u * u + 1f;
            case EaseType.easeInQuart: return t * t * t * t;
            case EaseType.easeOutQuart: u = t - 1f; return 1f - u * u * u * u;
            case EaseType.easeInOutQuart: if (t < 0.5f) return 8f * t * t * t * t; u = t - 1f; return 1f - 8f * u * u * u * u;
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeOutQuint: u = t - 1f; return 1f + u * u * u * u * u;
            case EaseType.easeInOutQuint: if (t < 0.5f) return 16f * t * t * t * t * t; u = t - 1f; return 1f + 16f * u * u * u * u * u;
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * PI / 2f);
            case EaseType.easeOutSine: return Mathf.Sin(t * PI / 2f);
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(PI * t) - 1f);
            case EaseType.easeInExpo: return Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo: return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
            case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
            case EaseType.easeOutCirc: u = t - 1f; return Mathf.Sqrt(1f - u * u);
            case EaseType.easeInOutCirc: if (t < 0.5f) return 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)); u = 2f * t - 2f; return 0.5f * (Mathf.Sqrt(1f - u * u) + 1f);
            case EaseType.spring: return (Mathf.Sin(t * PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f * (1f + Bounce(2f * t - 1f));
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f;
            case EaseType.easeInOutBack:
                const float s2 = s * 1.525f;
                if (t < 0.5f) { u = 2f * t; return 0.5f * u * u * ((s2 + 1f) * u - s2); }
                u = 2f * t - 2f; return 0.5f * (u * u * ((s2 + 1f) * u + s2) + 2f);
            case EaseType.easeInElastic: return 1f - Elastic(1f - t, 0.3f);
            case EaseType.easeOutElastic: return Elastic(t, 0.3f);
            case EaseType.easeInOutElastic: return t < 0.5f ? 0.5f * (1f - Elastic(1f - 2f * t, 0.45f)) : 0.5f * (1f + Elastic(2f * t - 1f, 0.45f));
            case EaseType.punch: return 1f - Mathf.Exp(-6f * t) * Mathf.Cos(3f * PI * t) * (1f - t);
            default: return t;
        }
    }

    static float Elastic(float t, float p) { return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - p / 4f) * (2f * Mathf.PI) / p) + 1f; }

    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
    }
}
