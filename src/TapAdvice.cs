using UnityEngine;

/// <summary>
/// The "tap to play" hint. On the first run (First or NextAsNew) it waits hidden until play
/// starts; Hide takes it away once the player taps (OnPlayerTap on the same object calls it).
/// </summary>
public class TapAdvice : MonoBehaviour
{
    public static TapAdvice instance;

    private void Awake()
    {
        instance = this;

        DisableForIntro();
    }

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

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
