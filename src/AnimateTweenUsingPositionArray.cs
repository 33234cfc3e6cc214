using System;
using UnityEngine;

/// <summary>
/// Moves a panel between its positions; position 0 is on screen, the others off it.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] Positions;

    /// <summary>
    /// The position last moved to.
    /// </summary>
    public int CurrentPosition;

    public void MoveToPostion(int index, bool ignoreTimeScale = false, float seconds = 0.5f, Action onComplete = null)
    {
        CurrentPosition = index;
        LeanTween.moveLocal(gameObject, Positions[index], seconds).setOnComplete(onComplete);
    }
}
