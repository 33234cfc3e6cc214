// Stand-in for the LeanTween add-on: one running tween.
using System;
using UnityEngine;

public class LTDescr
{
    internal readonly GameObject target;
    private Vector3 from, to;
    private readonly float time;
    private readonly bool scales;
    private float elapsed;
    private bool pingPong;
    private Action onComplete;

    internal LTDescr(GameObject target, Vector3 from, Vector3 to, float time, bool scales)
    {
        this.target = target;
        this.from = from;
        this.to = to;
        this.time = time;
        this.scales = scales;
    }

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>
    /// Moves the value on by a frame; false once the tween is over.
    /// </summary>
    internal bool Advance(float deltaTime)
    {
        if (!target) return false;
        elapsed += deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp(elapsed / time, 0, 1);
        Vector3 value = from + (to - from) * t;
        if (scales) target.transform.localScale = value;
        else target.transform.localPosition = value;
        if (t < 1) return true;
        if (pingPong)
        {
            Vector3 end = to;
            to = from;
            from = end;
            elapsed = 0;
            return true;
        }
        if (onComplete != null) onComplete();
        return false;
    }
}
