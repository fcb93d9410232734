/*
 * Shows the current level number. Each frame while the character is active, it fills a bar with
 * how far the player has moved along x from its start toward the finish trigger, and writes the
 * same fraction to a shared parameter.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProgressionBar : MonoBehaviour
{
    public Image progressionImage;
    public FloatParameter progressionValue;

    public Text levelNumberLabel;

    Vector3 _startPosition;
    Vector3 _endPosition;
    float _initialDistance;

    Transform playerTransform;

    void Start ()
    {
        ProcessLevelNumber();
        CacheVariables();
    }

    void ProcessLevelNumber()
    {
        if(LevelSummaryMessage.instance != null)
        {
            int _levelIndex = CylaLin.LevelsSequence.GetPassableLevelIndex(LevelSummaryMessage.instance.summary);
            levelNumberLabel.text = (_levelIndex + 1).ToString();
        }
        else
        {
            levelNumberLabel.text = "98";
        }
    }

    void CacheVariables()
    {
        if (AbstractPlayableCharacter.instance != null)
        {
            // Start and end are cached once in Start, so they are the positions at the moment the
            // level begins.
            _startPosition = AbstractPlayableCharacter.instance.Position;

            playerTransform = AbstractPlayableCharacter.instance.gameObject.transform;
        }

        if (FinishTrigger.instance != null)
        {
            _endPosition = FinishTrigger.instance.gameObject.transform.position;
        }

        // Progress uses only x; this value is the divisor, so start and finish are expected to
        // differ in x.
        _initialDistance = _endPosition.x - _startPosition.x;
    }
	
	void Update ()
    {
        if(AbstractPlayableCharacter.instance != null)
        {
            if(AbstractPlayableCharacter.instance.IsCharacterActive)
            {
                float _currentDistance = (_endPosition.x - playerTransform.position.x);
                // Example: start x 0, finish x 100 and player x 25 give 1 - 75/100 = 0.25.
                float _progressionValue = 1f - (_currentDistance / _initialDistance);
                progressionImage.fillAmount = _progressionValue;
                progressionValue.value = _progressionValue;
            }
        }
	}

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(_startPosition, 0.5f);
        Gizmos.DrawWireSphere(_endPosition, 0.5f);
    }
}
