using UnityEngine;

/// <summary>
/// The panel that congratulates on a bought offer.
/// </summary>
public class CongratsPanel : MonoBehaviour
{
    public void InAnimation()
    {
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
    }
}
