/*
 * Plays the UI click when an AudioController exists, then opens Facebook through SocialManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookButton : MonoBehaviour {

	public void Open ()
    {
        PlaySound();
        SocialManager.OpenFacebook();
    }

    void PlaySound()
    {
        if (AudioController.instance == null)
            return;

        AudioController.instance.PlayUIButtonClick();
    }
}
