using UnityEngine;

/// <summary>
/// The gamble machine model: plays its animator's states and passes the clips' events on to
/// GambleMaster. A punch is allowed while the machine stands idle and no punch is playing.
/// </summary>
public class GamblingMachine : MonoBehaviour
{
    public static GamblingMachine instance;

    public Animator animatorComponent;

    /// <summary>
    /// Follows the machine's present slot, so the present moves with the drop and flight clips.
    /// </summary>
    public Transform presentTransform;

    [HideInInspector]
    public bool isPunchAllowed = true;

    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public Transform GetPresentTransform()
    {
        return presentTransform;
    }

    public void PlayPunched()
    {
        isPunchAllowed = false;
        animatorComponent.SetTrigger("punched");
    }

    public void PlayAction()
    {
        isPunchAllowed = false;
        animatorComponent.SetTrigger("action");
    }

    public void PlayPresentFlight()
    {
        animatorComponent.SetTrigger("flight");
    }

    public void PlayPresentOpen()
    {
        animatorComponent.SetTrigger("open");
    }

    public void PlayIdle()
    {
        isPunchAllowed = true;
        animatorComponent.SetTrigger("idle");
    }

    #region Animation events
    /// <summary>
    /// End of the "punched" clip.
    /// </summary>
    public void OnPunchFinished()
    {
        isPunchAllowed = true;
    }

    /// <summary>
    /// End of the "action" clip, when the present has fallen out.
    /// </summary>
    public void OnPresentDroped()
    {
        GambleMaster.instance.OnPresentDroped();
    }

    /// <summary>
    /// End of the "flight" clip.
    /// </summary>
    public void OnPresentReachedCamera()
    {
        GambleMaster.instance.OnPresentReachedCamera();
    }

    /// <summary>
    /// End of the "open" clip.
    /// </summary>
    public void OnGiftShowed()
    {
        GambleMaster.instance.OnGiftShowed();
    }
    #endregion
}
