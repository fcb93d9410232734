/*
 * Forwards OnFinished to the shared TransitionController instance when the transition finishes.
 */
using UnityEngine;

public class SimpleCanvasTransition : MonoBehaviour
{
	public void OnFinished ()
    {
        TransitionController.Instance.OnTransitionFinished();
    }
}
