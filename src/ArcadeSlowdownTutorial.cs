/*
 * Entering halves time speed and shows the advice label; a later slowdown restores normal time,
 * but only after the first jump.
 */
using UnityEngine;

public class ArcadeSlowdownTutorial : MonoBehaviour {
    public GameObject adviceLabel;

    private bool isPlayerJumped;

    public void OnPlayerFirstJump()
    {
        isPlayerJumped = true;
    }

    public void OnPlayerSlowdown()
    {
        // Slowdowns before the first jump leave time warped.
        if (isPlayerJumped)
        {
            Procedures.instance.UnwarpTimeImmediate();
        }
    }

    public void OnEnter()
    {
        ShowTutorial();
    }

    private void ShowTutorial()
    {
        Procedures.instance.WarpTimeImmediate(0.5f);
        ShowAdvice();
    }

    private void ShowAdvice()
    {
        adviceLabel.SetActive(true);
    }
}
