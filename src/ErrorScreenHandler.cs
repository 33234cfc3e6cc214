/*
 * Shows a message with a stored retry action by tweening to position 0, hides by tweening to
 * position 1, and a retry press runs the action then hides.
 */
using UnityEngine;

public class ErrorScreenHandler : MonoBehaviour
{
    [SerializeField] private TextMesh errorTxt;

    private System.Action retryCall = delegate(){};

    public void ShowErrorScreen(string message, System.Action retryFunction){
        errorTxt.text = message;
        retryCall = retryFunction;
        this.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
    }

    public void HideErrorScreen(){
        // The stored action is replaced with an empty delegate, so a retry press after hiding runs
        // nothing.
        retryCall = delegate(){};
        this.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
    }

    private void ErrorRetryPressed(){
        retryCall();
        HideErrorScreen();
    }
}
