/*
 * Controls one level segment: it hides or shows its endless object and resets its attached
 * behaviours.
 */
using UnityEngine;
using UnityEngine.Events;

public class Pattern : MonoBehaviour {

    public EndlessPattern endlessPattern;                 // reference to endless object

    public Transform exitPoint;

    public AbstractPatternBehaviour[] abstractBehaviours;
    public UnityEvent onReinitialize;

    int behavioursInitCounter = 0;

    /// <summary>
    /// Listeners run while the object is still active, before it is hidden.
    /// </summary>
    public void Sleep()
    {
        onReinitialize.Invoke();
        endlessPattern.gameObject.SetActive(false);
    }

    public void Wakeup()
    {
        endlessPattern.gameObject.SetActive(true);
    }


    /// <summary>
    /// Behaviours reset first, then the endless object reinitializes.
    /// </summary>
    public void Reinitialize()
    {
        ProcessBehaviours();
        endlessPattern.Reinitialize();
    }

    void ProcessBehaviours()
    {
        foreach (AbstractPatternBehaviour behaviour in abstractBehaviours)
        {
            behaviour.OnEachInitialization();
        }
    }
}
