// Stand-in for the LeanTween add-on (served by no registry): moves and scales objects over the
// engine's frames.
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scale(GameObject target, Vector3 to, float time)
    {
        return Add(new LTDescr(target, target.transform.localScale, to, time, true));
    }

    public static LTDescr moveLocal(GameObject target, Vector3 to, float time)
    {
        return Add(new LTDescr(target, target.transform.localPosition, to, time, false));
    }

    /// <summary>
    /// Stops the target's tweens where they are, without their callbacks.
    /// </summary>
    public static void cancel(GameObject target)
    {
        tweens.RemoveAll(tween => tween.target == target);
    }

    static LTDescr Add(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }

    /// <summary>
    /// Called by the engine once a frame; a finished tween calls its callback.
    /// </summary>
    internal static void Update(float deltaTime)
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tween.Advance(deltaTime)) tweens.Remove(tween);
        }
    }

    internal static void Reset()
    {
        tweens.Clear();
    }
}
