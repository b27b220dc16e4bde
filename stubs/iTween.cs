// Stand-in for the iTween tween library, written from the game's calls: a tween moves, scales, turns
// or counts its object's value over "time" seconds, one step a frame, and ends exactly on the target;
// loopType "pingPong" goes there and back for ever. A new tween of the same kind replaces the last.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    class Tween
    {
        public Vector3 from, to;
        public float time, elapsed;
        public bool pingPong;
        public Action<Vector3> apply;
    }

    readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        Launch(target, "move", target.transform.position, position, Hash("time", time), v => target.transform.position = v);

    public static void MoveBy(GameObject target, Hashtable args) =>
        Launch(target, "move", target.transform.position, target.transform.position + Transform.Turn(target.transform.localEulerAngles, Amount(args)), args, v => target.transform.position = v);

    public static void ScaleTo(GameObject target, Vector3 scale, float time) =>
        Launch(target, "scale", target.transform.localScale, scale, Hash("time", time), v => target.transform.localScale = v);

    public static void ScaleBy(GameObject target, Vector3 amount, float time)
    {
        Vector3 s = target.transform.localScale;
        ScaleTo(target, new Vector3(s.x * amount.x, s.y * amount.y, s.z * amount.z), time);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
        Launch(target, "rotate", target.transform.localEulerAngles, rotation, Hash("time", time), v => target.transform.localEulerAngles = v);

    // Amounts are in full turns.
    public static void RotateBy(GameObject target, Vector3 amount, float time) => RotateBy(target, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time));

    public static void RotateBy(GameObject target, Hashtable args) =>
        Launch(target, "rotate", target.transform.localEulerAngles, target.transform.localEulerAngles + Amount(args) * 360, args, v => target.transform.localEulerAngles = v);

    // Sends the "onupdate" message with each value.
    public static void ValueTo(GameObject target, Hashtable args) =>
        Launch(target, "value", new Vector3(Number(args, "from"), 0, 0), new Vector3(Number(args, "to"), 0, 0), args, v => target.SendMessage((string)args["onupdate"], v.x));

    /// <summary>
    /// A missing key reads as 0, so a tween without "time" ends on its first frame, whereas
    /// iTween's default time is one second.
    /// </summary>
    static float Number(Hashtable args, string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;

    static Vector3 Amount(Hashtable args) => new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));

    static void Launch(GameObject target, string kind, Vector3 from, Vector3 to, Hashtable args, Action<Vector3> apply)
    {
        iTween tweener = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tweener.tweens[kind] = new Tween { from = from, to = to, time = Number(args, "time"), pingPong = (string)args["loopType"] == "pingPong", apply = apply };
    }

    public virtual void Update()
    {
        foreach (KeyValuePair<string, Tween> entry in tweens.ToList())
        {
            Tween t = entry.Value;
            t.elapsed += Time.deltaTime;
            // Progress is linear, whereas iTween eases with easeOutExpo unless an easetype is
            // given, so values in mid-tween differ from the library's.
            float p = t.elapsed >= t.time - 0.0001f ? 1 : t.elapsed / t.time;
            t.apply(t.from + (t.to - t.from) * p);
            if (p < 1)
                continue;
            if (t.pingPong)
            {
                (t.from, t.to, t.elapsed) = (t.to, t.from, 0);
            }
            else if (tweens[entry.Key] == t)
                tweens.Remove(entry.Key);
        }
    }
}
