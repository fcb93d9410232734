/*
 * Shows a purchase-in-progress popup with a spinning icon. DisplaySuccess then reveals a success
 * icon, plays a sound, triggers the animator's close fade and destroys the popup. Only one popup
 * is kept, because a second one destroys itself in Awake.
 */
using System.Collections;
using UnityEngine;

public class PurchasingProcessPopup : MonoBehaviour
{
    public static PurchasingProcessPopup instance;

    public GameObject spinnerIconObject;
    public GameObject successAnimatedIcon;

    public Animator animatorComponent;


    public void DisplaySuccess()
    {
        StartCoroutine(Coroutine_Success ());
    }

    IEnumerator Coroutine_Success()
    {
        // Timed in scaled seconds: icon and sound at 0.5, the fade trigger at 2.0, destruction at
        // 2.7.
        yield return new WaitForSeconds(0.5f);
        ShowSuccessIcon();
        PlayPurchasingSuccessSound();
        yield return new WaitForSeconds(1.5f);
        AnimateFadeOut();
        yield return new WaitForSeconds(0.7f);
        EnableParentWindowControl();
        DestroyPopup();

        yield return null;
    }
    
    void ShowSuccessIcon()
    {
        successAnimatedIcon.SetActive(true);
    }

    void PlayPurchasingSuccessSound()
    {
        AudioController.instance.PlayCashPurchasingSuccess();
    }
    
    void AnimateFadeOut()
    {
        // Use animator to fade out
        animatorComponent.SetTrigger("close");
    }

    /// <summary>
    /// Public, so callers can close at once without the fade; the success coroutine also ends here.
    /// </summary>
    public void DestroyPopup()
    {
        EnableParentWindowControl();
        Destroy(this.gameObject);
    }

    void EnableParentWindowControl()
    {
        EnableCharactersStoreControl();
    }

    void EnableCharactersStoreControl()
    {
    }
    
    void Awake()
    {
        Singleton();
    }

    void Singleton ()
    {
        // Keeps the first instance; a later one is destroyed immediately in Awake, before its
        // Start runs.
        if (instance == null)
            instance = this;
        else
            DestroyImmediate(this.gameObject);
    }

    void Start()
    {
        HideSuccessIcon();
        DisableParentWindowControl();
    }
    
    void DisableParentWindowControl()
    {
        DisableCharactersStoreControl();
    }

    void DisableCharactersStoreControl()
    {
    }
    
    void HideSuccessIcon()
    {
        successAnimatedIcon.SetActive(false);
    }

    void Update()
    {
        RotateSpinner();
    }

    void RotateSpinner()
    {
        // Turns 300 degrees per scaled second, in the negative direction around Z.
        spinnerIconObject.transform.Rotate(0f, 0f, -Time.deltaTime * 300f);
    }
}
