/*
 * Runs a two-step phone tutorial. The state starts as Question, its first enum value. When a
 * timeout callback fires, the Next button appears. The first press switches the state to Answer,
 * hides the button and starts the success and answer animations. After the answer timeout shows
 * the button again, the next press asks for the gameplay scene.
 */
using UnityEngine;

public class PhoneTutorialMaster : MonoBehaviour 
{
    public GameObject nextButton;
    public Animator canvasAnimator;
    public Animator phoneAnimator;

    PhoneTutorState state;

    enum PhoneTutorState
    {
        Question,
        Answer
    }

    public void OnQuestionFadeout()
    {
        StartPhoneFailAnimation();
    }

    public void OnAnswerTimeout()
    {
        ShowNextButton();
    }

    public void OnQuestionTimeout()
    {
        ShowNextButton();
    }

    public void OnNextButton()
    {
        // Question moves the tutorial to the answer step, and Answer leaves the scene.
        switch (state)
        {
            case PhoneTutorState.Question:
                StartAnswerScene();
                break;
            case PhoneTutorState.Answer:
                LoadNextScene();
                break;
        }

        // The click sound plays after the branch on every press, whichever state it is in.
        PlayButtonSound();
    }

    void PlayButtonSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }

    void StartAnswerScene()
    {
        state = PhoneTutorState.Answer;
        HideNextButton();
        StartPhoneSuccessAnimation();
        StartUIAnswerAnimation();
    }

    void LoadNextScene()
    {
        // If there is no LevelSummaryMessage instance, this does nothing, so the press only plays
        // the sound.
        if (LevelSummaryMessage.instance != null)
        {
            TransitionController.Instance.SwitchScene(Scenes.Gameplay);
        }
    }

    public void StartPhoneFailAnimation()
    {
        phoneAnimator.SetTrigger("fail");
    }

    public void StartPhoneSuccessAnimation()
    {
        phoneAnimator.SetTrigger("success");
    }

    public void StartUIAnswerAnimation()
    {
        canvasAnimator.SetTrigger("answer");
    }

    void ShowNextButton()
    {
        nextButton.SetActive(true);
    }

    void HideNextButton()
    {
        nextButton.SetActive(false);
    }
}
