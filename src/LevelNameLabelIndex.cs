/*
 * Sets the label to the localized level name, a space, and the current level's 1-based number.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin;

public class LevelNameLabelIndex : MonoBehaviour
{
    public Text textComponent;
    public BoolParameter enableInEditor;

    void Start()
    {
        LocalizeLabel();
    }

    void LocalizeLabel()
    {
        string levelNameLabel = LevelsSelectingMenu.ItemLocalizedLabel.GetLabel();
        string indexLabel = "";

        if (LevelSummaryMessage.instance != null)
        {
            int _index = LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary);
            // The index is zero-based, so index 4 shows " 5".
            indexLabel = " " + (_index + 1).ToString();
        }
        else
        {
            // Without a summary message the number shown is 0.
            indexLabel = " " + 0;
        }

        textComponent.text = levelNameLabel + indexLabel;
    }
}
