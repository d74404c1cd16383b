// Stand-in for the iTween library: MoveTo only, with the linear ease. A component that it adds to the
// target moves it frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear }

    Vector3 from, to;
    float time, elapsed;
    bool local;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Moves target from where it stands to x, y, z over "time" seconds, in local space when "islocal".
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.local = args["islocal"] is bool b && b;
        tween.from = tween.local ? target.transform.localPosition : target.transform.position;
        tween.to = new Vector3(Get(args, "x", tween.from.x), Get(args, "y", tween.from.y), Get(args, "z", tween.from.z));
        tween.time = Get(args, "time", 1);
        tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
    }

    static float Get(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        elapsed += Time.deltaTime;
        var t = elapsed / time;
        if (loop == LoopType.loop) t %= 1;
        else if (loop == LoopType.pingPong) t = t % 2 > 1 ? 2 - t % 2 : t % 2;
        else if (t >= 1) { t = 1; Destroy(this); }
        var p = Vector3.Lerp(from, to, t);
        if (local) transform.localPosition = p;
        else transform.position = p;
    }
}
