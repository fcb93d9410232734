/*
 * Turns a press in the lower part of the screen into a character action: the right half jumps and
 * the left half slows the rotation. The object switches itself off during the intro states, and
 * input is ignored while a gameplay menu exists.
 */
using UnityEngine;

public class MobileUserInput : MonoBehaviour {

    public static MobileUserInput instance;

    private void Awake()
    {
        instance = this;

        // In the First or NextAsNew state the object is deactivated, so Update doesn't run until
        // something reactivates it.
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

    private void Update()
    {
        ProcessTouchInput();
    }

    private void ProcessTouchInput()
    {
        if (GameplayMenu.instance != null)
        {
            return;
        }

        // Mouse button 0 is also raised by a touch, since Unity simulates mouse input from touches
        // by default.
        if (Input.GetMouseButtonDown(0))
        {
            float x = Input.mousePosition.x;
            float y = Input.mousePosition.y;

            int height = Screen.height;
            int width = Screen.width;
            
            // Presses in the top 20 percent of the screen are ignored. On a 1080x1920 screen only
            // a y below 1536 counts, and an x above 540 jumps.
            if (y < height * 0.8f)
            {
                if (x > width / 2)
                {
                    Jump();
                }
                else
                {
                    Slowdown();
                }
            }
        }
    }

    private void Jump()
    {
        Procedures.instance.CharacterJump();
    }

    private void Slowdown()
    {
        Procedures.instance.CharacterSlowdownRotation();
    }
}
