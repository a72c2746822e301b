// Stand-in for the iTween tweening plugin: MoveTo, MoveBy, ScaleTo, RotateBy and ShakePosition
// with the keys that src/ uses. A tween runs as a component on the tweened object and, when done,
// sends oncomplete with oncompleteparams through SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    enum Kind { MoveTo, MoveBy, ScaleTo, RotateBy, ShakePosition }

    Kind kind;
    Hashtable args;
    float delay, duration, elapsed;
    bool running, linear, loop, unscaled;
    Vector3 from, to;

    public static Hashtable Hash(params object[] keysAndValues) {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < keysAndValues.Length; i += 2) table[keysAndValues[i]] = keysAndValues[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.ScaleTo, args); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.ShakePosition, args); }

    static float Number(Hashtable args, string key, float fallback) {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static void Launch(GameObject target, Kind kind, Hashtable args) {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0);
        tween.duration = Number(args, "time", 1);
        tween.linear = (args["easeType"] as string) == "linear";
        tween.loop = (args["loopType"] as string) == "loop";
        tween.unscaled = args["ignoretimescale"] is bool ignore && ignore;
        if (tween.delay <= 0) tween.Begin();
        if (tween.delay <= 0 && tween.duration <= 0) tween.Finish();
    }

    Vector3 Current() {
        return kind == Kind.ScaleTo ? transform.localScale : kind == Kind.RotateBy ? transform.eulerAngles : transform.position;
    }

    void Begin() {
        running = true;
        from = Current();
        Vector3 amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        switch (kind) {
            case Kind.MoveTo:
            case Kind.ScaleTo:
                to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
                break;
            case Kind.RotateBy:
                to = from + new Vector3(amount.x * 360, amount.y * 360, amount.z * 360);
                break;
            case Kind.MoveBy:
                to = from + amount;
                break;
            case Kind.ShakePosition:
                to = amount;
                break;
        }
        if (args.ContainsKey("speed")) {
            Vector3 d = kind == Kind.ShakePosition ? to : to - from;
            duration = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Number(args, "speed", 1);
        }
    }

    void Update() {
        float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!running) {
            delay -= dt;
            if (delay > 0) return;
            Begin();
        }
        elapsed += dt;
        if (elapsed < duration) Apply(elapsed / duration);
        else if (loop) { Apply(0); elapsed = 0; }
        else Finish();
    }

    void Apply(float t) {
        // Any easeType but linear follows an in-out exponential curve here, while iTween applies
        // the named curve and uses easeOutExpo when none is given.
        float e = linear ? t : t < .5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : 1 - (float)Math.Pow(2, -20 * t + 10) / 2;
        if (t <= 0) e = 0;
        Vector3 value = kind == Kind.ShakePosition
            ? from + new Vector3(UnityEngine.Random.Range(-to.x, to.x) * (1 - t), UnityEngine.Random.Range(-to.y, to.y) * (1 - t), 0)
            : from + new Vector3((to.x - from.x) * e, (to.y - from.y) * e, (to.z - from.z) * e);
        Set(value);
    }

    void Set(Vector3 value) {
        if (kind == Kind.ScaleTo) transform.localScale = value;
        else if (kind == Kind.RotateBy) transform.eulerAngles = value;
        else transform.position = value;
    }

    void Finish() {
        Set(kind == Kind.ShakePosition ? from : to);
        // The tween only leaves the component list here, while iTween destroys its component.
        gameObject.components.Remove(this);
        if (args["oncomplete"] is string message) {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            receiver.SendMessage(message, args["oncompleteparams"]);
        }
    }
}
