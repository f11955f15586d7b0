// Stand-in for the iTween plug-in: ScaleTo(object, Hash(...)) scales the object's local scale to
// the given x/y/z over "time" seconds (after "delay"), on simulated time.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    class Scaling { public GameObject target; public Vector3 from, to; public float time, delay, elapsed; }
    static readonly List<Scaling> scalings = new List<Scaling>();
    static bool hooked;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Get(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (!hooked) { hooked = true; Engine.frameHooks.Add(Update); }
        scalings.RemoveAll(s => s.target == target);
        Vector3 now = target.transform.localScale;
        scalings.Add(new Scaling
        {
            target = target,
            from = now,
            to = new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z)),
            time = Get(args, "time", 1f),
            delay = Get(args, "delay", 0f)
        });
    }

    static void Update()
    {
        foreach (Scaling s in scalings.ToArray())
        {
            if (s.target == null) { scalings.Remove(s); continue; }
            s.elapsed += Time.deltaTime;
            if (s.elapsed < s.delay) continue;
            if (s.elapsed - s.delay <= Time.deltaTime) s.from = s.target.transform.localScale;
            float t = s.time <= 0 ? 1f : Mathf.Clamp01((s.elapsed - s.delay) / s.time);
            // Interpolates linearly and ignores any easetype key, where iTween applies its default
            // easeOutExpo curve.
            s.target.transform.localScale = Vector3.Lerp(s.from, s.to, t);
            if (t >= 1f) scalings.Remove(s);
        }
    }
}
