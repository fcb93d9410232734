/*
 * Animates a progress bar between two cup thresholds on the debrief screen and reports when it
 * finishes. Initialize must run first: it sets the labels and cup sprites, resets the bar, and
 * stores the target x and whether the next cup was reached. OnFadedIn then starts a coroutine that
 * slides the bar to that x over about one second. After a half-second pause it invokes exactly one
 * of the two completion delegates, and the achievement one only when the score reached the end
 * threshold.
 */
using System.Collections;
using UnityEngine;

public class DebriefingArcadeCupProgressbar : MonoBehaviour {
    public Animator animatorComponent;
    public TextMesh currentCupLabel;
    public TextMesh nextCupLabel;
    public Transform progressTransform;
    public Transform endPointTransform;
    public ParticleSystem particles;

    public CupProgressbarDelegate onProgressComplete { get; set; }
    public CupProgressbarDelegate onProgressCompleteWithAchievement { get; set; }
    public Sprite[] cupSprites;
    public SpriteRenderer currentCup;
    public SpriteRenderer nextCup;
    
    private bool achievement;
    private float targetx;
    private int indexOfNextCup;

    public int GetIndexOfNextCupSprite() {
        return indexOfNextCup;
    }

    public void Initialize(int _start, int _end, int _score) {
        currentCupLabel.text = _start.ToString();
        nextCupLabel.text = _end.ToString();
        targetx = GetXonProgressLine(_start, _end, _score);
        // A score exactly equal to the end value counts as an achievement.
        achievement = _score >= _end ? true : false;
        progressTransform.localPosition = Vector3.zero;
        SetupCupSprites(_start, _end);
    }

    private void SetupCupSprites(int _start, int _end) {
        int startIndex = ArcadeCupSequence.GetCupForHighscore(_start);
        int endIndex = ArcadeCupSequence.GetCupForHighscore(_end);
        indexOfNextCup = endIndex;
        currentCup.sprite = cupSprites[startIndex];
        nextCup.sprite = cupSprites[endIndex];
    }

    public void OnFadedIn() {
        StartCoroutine(CoroutineFillingProgressBar(targetx, achievement));
    }

    private int GetCurrentCupScore(int _score) {
        int cupIndex = ArcadeCupSequence.GetCupForHighscore(_score);
        return ArcadeCupSequence.cups[cupIndex];
    }

    private int GetNextCupScore(int _score) {
        int cupIndex = ArcadeCupSequence.GetCupForHighscore(_score);
        
        if (cupIndex < ArcadeCupSequence.cups.Length - 1){
            return ArcadeCupSequence.cups[cupIndex + 1];
        }
        else { 
            return -1; // There is not next cup
        }
    }

    /// <summary>
    /// Maps the score linearly onto the bar, with the end cup's marker at full length. For example,
    /// start 100, end 200, score 150 and marker x 4 give a ratio of 0.5 and a target of 2. A score
    /// above end gives a ratio over 1, so the bar runs past the marker.
    /// </summary>
    private float GetXonProgressLine(int start, int end, int score) {
        int distanceBetweenCups = end - start;
        float relativeDistance = (float)(score - start) / (float)distanceBetweenCups;
        return endPointTransform.localPosition.x * relativeDistance;
    }

    private IEnumerator CoroutineFillingProgressBar(float _x, bool _achievement) {
        AudioController.instance.PlayFlagProgressTransition();
        progressTransform.localPosition = Vector3.zero;
        
        float t = 0.0f;

        // t grows by frame time and is clamped to 1, so the fill lasts about one second whatever
        // the distance, and the last frame lands exactly on _x.
        while (t < 1f) {
            t += Time.deltaTime;
            if (t > 1f) {
                t = 1.0f;
            }
            progressTransform.localPosition = Vector3.right * (_x * t);
            yield return null;
        }

        if (_achievement == true) {
            SpawnParticles();
            AnimateNextCup();
            AudioController.instance.PlayCupRewarding();
            StartCoroutine(CoroutineCallbackHandles(true));
        }
        else {
            StartCoroutine(CoroutineCallbackHandles(false));
        }

        yield return null;
    }

    private void SpawnParticles() {
        particles.Emit(15);
    }

    private void AnimateNextCup() {
        animatorComponent.SetTrigger("achievement");
    }

    private IEnumerator CoroutineCallbackHandles(bool _withAchievement) {
        // The callback fires half a second after the bar stops, after the particles, cup trigger
        // and sound have started.
        const float WAITING = 0.5f;
        yield return new WaitForSeconds(WAITING);
        if (_withAchievement == true) {
            CallHandleOnAchievement();
        }
        else {
            CallHandleOnComplete();
        }
        yield return null;
    }

    private void CallHandleOnAchievement() {
        if (onProgressCompleteWithAchievement != null) {
            onProgressCompleteWithAchievement();
        }
    }

    private void CallHandleOnComplete() {
        if (onProgressComplete != null) {
            onProgressComplete();
        }
    }
}
