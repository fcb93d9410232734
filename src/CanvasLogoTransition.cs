using UnityEngine;

/// <summary>
/// A canvas that covers the screen with the logo (FadeIn) or uncovers it (FadeOut). The animations
/// end by calling OnFadedIn and OnFadedOut.
/// </summary>
public class CanvasLogoTransition : MonoBehaviour
{
    public Animator animatorComponent;

    /// <summary>
    /// When false the canvas stays after its animation, hidden after a fade-out, until its scene is
    /// unloaded.
    /// </summary>
    bool destroyOnFinish;

    public void FadeIn(bool _destroyOnFinish)
    {
        destroyOnFinish = _destroyOnFinish;
        animatorComponent.SetTrigger("show");
    }

    public void FadeOut(bool _destroyOnFinish)
    {
        destroyOnFinish = _destroyOnFinish;
        animatorComponent.SetTrigger("hide");
    }

    public void OnFadedIn()
    {
        DestroyIfAsked();
    }

    public void OnFadedOut()
    {
        DestroyIfAsked();
    }

    void DestroyIfAsked()
    {
        if (destroyOnFinish)
        {
            Destroy(gameObject);
        }
    }
}
