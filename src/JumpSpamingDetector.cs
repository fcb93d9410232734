/*
 * Counts the player's jumps and fires the animator's "hide" trigger on every jump after the third.
 * It also shows a message the first time a jump happens while any collider is inside this object's
 * trigger.
 */
using UnityEngine;

public class JumpSpamingDetector : MonoBehaviour
{
    public Animator animator;
    public GameObject message;
    bool isPlayerTriggered;
    int amountOfJumps;
    bool isLocked;

    public void OnPlayerJump()
    {
        ProcessJumps();
        if (isPlayerTriggered)
        {
            if (!isLocked)
            {
                // Never cleared, so the message appears at most once for this component.
                isLocked = true;
                ShowMessage();
            }
        }
    }

    void ShowMessage()
    {
        message.SetActive(true);
    }

    void HideMessage()
    {
        message.SetActive(false);
    }

    void ProcessJumps()
    {
        amountOfJumps++;
        if (amountOfJumps > 3)
        {
            animator.SetTrigger("hide");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        isPlayerTriggered = true;
    }

    private void OnTriggerExit(Collider other)
    {
        isPlayerTriggered = false;
    }

}
