using UnityEngine;

/// <summary>
/// The round's score next to the best score, shown when an arcade round ends without a new high
/// score.
/// </summary>
public class ScoresUISummary : MonoBehaviour
{
    public TextMesh currentScoreLabel;
    public TextMesh topScoreLabel;

    public void Initialize(string _current, string _top)
    {
        currentScoreLabel.text = _current;
        topScoreLabel.text = _top;
    }
}
