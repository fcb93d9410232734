using UnityEngine;

/// <summary>
/// The desktop twin of MobileUserInput, switched off and on with it by the intro, the arcade menu
/// and the navigation popup.
/// </summary>
public class StandaloneUserInput : MonoBehaviour
{
    public static StandaloneUserInput instance;

    private void Awake()
    {
        instance = this;

        DisableForIntro();
    }

    /// <summary>
    /// Hidden on the first run (First or NextAsNew) until play starts, as MobileUserInput is.
    /// </summary>
    private void DisableForIntro()
    {
        if (MonoInitializator.instance != null)
        {
            if (MonoInitializator.instance.statement == MonoEnumState.First || MonoInitializator.instance.statement == MonoEnumState.NextAsNew)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
