using UnityEngine;

/// <summary>
/// The settings ribbon opened over the stores and debriefs. While it exists, the levels store
/// ignores Escape; its opener gets control back through onDestroy when it closes.
/// </summary>
public class SettingsRibbon : MonoBehaviour, IDestroyingDelegate
{
    public static SettingsRibbon instance;

    public Callback onDestroy { get; set; }

    void Awake()
    {
        instance = this;
    }

    public void OnCloseButton()
    {
        PlayButtonSound();

        // Called before Destroy, while the ribbon still exists.
        if (onDestroy != null)
        {
            onDestroy();
        }

        Destroy(gameObject);
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }
}
