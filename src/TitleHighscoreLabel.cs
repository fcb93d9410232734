/*
 * Shows the saved highscore of the first endless level, or destroys itself during Awake when there
 * is none. Hiding only fires the animator's hide trigger, and the object is removed once
 * OnFadedOut is called after that trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleHighscoreLabel : MonoBehaviour
{
    public static TitleHighscoreLabel instance;
    public Text digitLabel;
    public Animator animatorComponent;

    private void Awake()
    {
        Singleton();
        ProcessPlayerHighscore();
    }

    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void ProcessPlayerHighscore()
    {
        // Only element 0 of the endless sequence is read, and its filename selects the save file
        // to load.
        EndlessLevelSerializableData _data = EndlessLevelSerializableData.Load(CylaLin.LevelsSequence.GetEndlessLevelsSequence()[0].filename);
        // The score is a string: "0" or none (the file written on unlock) counts as no score; a
        // missing save also removes the label.
        if (_data != null && !string.IsNullOrEmpty(_data.highscore) && _data.highscore != "0")
        {
            UpdateLabel(_data.highscore);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void UpdateLabel(string _value)
    {
        digitLabel.text = _value;
    }

    public void HideTitleHighscore()
    {
        PlayHidingAndDestroyGameObject();
    }

    private void PlayHidingAndDestroyGameObject()
    {
        animatorComponent.SetTrigger("hide");
    }

    public void OnFadedOut()
    {
        Destroy(gameObject);
    }
}
