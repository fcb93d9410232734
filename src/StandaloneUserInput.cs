using UnityEngine;

/// <summary>
/// Keyboard control, the desktop twin of MobileUserInput: the right arrow jumps and the left arrow
/// slows the spin, as taps on the right and left halves of the screen do.
/// </summary>
public class StandaloneUserInput : MonoBehaviour
{
    public static StandaloneUserInput instance;

    public KeyCode jumpKey = KeyCode.RightArrow;
    public KeyCode slowdownKey = KeyCode.LeftArrow;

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

    private void Update()
    {
        ProcessKeyboardInput();
    }

    private void ProcessKeyboardInput()
    {
        // Keys are ignored while a GameplayMenu exists.
        if (GameplayMenu.instance != null)
        {
            return;
        }

        if (Input.GetKeyDown(jumpKey))
        {
            Procedures.instance.CharacterJump();
        }

        if (Input.GetKeyDown(slowdownKey))
        {
            Procedures.instance.CharacterSlowdownRotation();
        }
    }
}
