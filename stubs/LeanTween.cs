// Stand-in for LeanTween: tweens move objects over the simulated clock, after their delay.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack }

public class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(new LTDescr(gameObject, to, time, false));

    public static LTDescr moveY(GameObject gameObject, float to, float time) => Add(new LTDescr(gameObject, new Vector3(0, to, 0), time, true));

    private static LTDescr Add(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }

    internal static void Step(float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToArray())
            if (!tween.Step(deltaTime)) tweens.Remove(tween);
    }

    internal static void Clear() => tweens.Clear();
}

public class LTDescr
{
    private readonly GameObject target;
    private readonly bool onlyY;
    private readonly float duration;
    private Vector3 from, to;
    private float delay, elapsed, overshoot = 1f;
    private bool begun;
    private LeanTweenType ease = LeanTweenType.linear;

    internal LTDescr(GameObject target, Vector3 to, float duration, bool onlyY)
    {
        this.target = target;
        this.to = to;
        this.duration = duration;
        this.onlyY = onlyY;
    }

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setEaseOutBack() => setEase(LeanTweenType.easeOutBack);
    public LTDescr setOvershoot(float amount) { overshoot = amount; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    /// <summary>
    /// The argument is ignored and the tween keeps using the simulated clock, whereas LeanTween
    /// with true runs the tween on unscaled time.
    /// </summary>
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) => this;

    /// <summary>Moves the target one frame on; false once it has arrived or is gone.</summary>
    internal bool Step(float deltaTime)
    {
        if (target == null) return false;
        if (delay > 0) { delay -= deltaTime; if (delay > 1e-5f) return true; }
        if (!begun)
        {
            begun = true;
            from = target.transform.position;
            if (onlyY) to = new Vector3(from.x, to.y, from.z);
        }
        elapsed += deltaTime;
        float t = Math.Min(1f, elapsed / duration);
        float k = t;
        if (ease == LeanTweenType.easeOutBack)
        {
            float c1 = 1.70158f * overshoot, u = t - 1;
            k = 1 + (c1 + 1) * u * u * u + c1 * u * u;
        }
        target.transform.position = from + (to - from) * k;
        return t < 1f;
    }
}
