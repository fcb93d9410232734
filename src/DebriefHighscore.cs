/*
 * Shows a high-score debrief overlay. Awake binds the canvas to the main camera and hides the
 * animation and the record label. Start writes the score from GameplayData, or debugNewScore when
 * there is no GameplayData, sizes the red tape to the digit count and realigns. A coroutine then
 * reveals the animation with a sound at 0.1 s and the record label at 0.3 s, and raises
 * OnHighscoreDebriefShown at 0.5 s.
 */
using System.Collections;
using GameplayEvents;
using UnityEngine;

public class DebriefHighscore : MonoBehaviour {
    public TextMesh highscoreText;
    public AlignWithTextMeshTwoPoint scoreAlignComponent;
    public Animation highscoreAnimation;
    public SpriteRenderer spriteOfRedTape;
    bool isBackButtonEnabled;
    [Header("Alignment Objects")]
    public GameObject scoreRibbonObject;
    public GameObject newRecordLabel;
    [Header("Debugging")]
    public int debugNewScore;
    
    void Awake() {
        ConfigureCanvas();
        HideAll();
    }

    void ConfigureCanvas(){
        var canvas = GetComponent<Canvas>();

        canvas.worldCamera = Camera.main;
        // planeDistance places the canvas 5 units in front of the camera when the canvas renders
        // in Screen Space - Camera mode.
        canvas.planeDistance = 5f;
    }

    void HideAll() {
        highscoreAnimation.gameObject.SetActive(false);
        newRecordLabel.SetActive(false);
    }

    void Start() {
        string scoreString = string.Empty;
        scoreString = GameplayData.instance != null ? GameplayData.instance.GetHighScoreAsString() : debugNewScore.ToString();
        ConfigureAndAlignLabels(scoreString);

        StartCoroutine(ShowHighscore_Coroutine());
    }

    public void ConfigureAndAlignLabels(string value) {
        highscoreText.text = value;
        FitTapeToScoreLength(highscoreText.text.Length);
        // Align runs only after both the text and the tape width are set.
        scoreAlignComponent.Align();
    }

    /// <summary>
    /// For example, a score of 1250 has 4 characters and gives a tape width of 9.36. An empty
    /// string, or one longer than 4 characters, leaves the width unchanged.
    /// </summary>
    void FitTapeToScoreLength(int _length) {
        switch (_length)
        {
            case 1:
                SetRedTapeLength(6.35f);
                break;
            case 2:
                SetRedTapeLength(7.39f);
                break;
            case 3:
                SetRedTapeLength(8.21f);
                break;
            case 4:
                SetRedTapeLength(9.36f);
                break;

            default:
                break;
        }
    }

    void SetRedTapeLength(float _length) {
        // Only the width changes and the height is kept; size only affects sprites drawn in sliced
        // or tiled mode.
        spriteOfRedTape.size = new Vector2(_length, spriteOfRedTape.size.y);
    }

    IEnumerator ShowHighscore_Coroutine(){
        yield return new WaitForSeconds(0.1f);

        highscoreAnimation.gameObject.SetActive(true);
        PlayNewHighscoreSound();

        yield return new WaitForSeconds(0.2f);

        newRecordLabel.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        NotifyEventManager();

        yield return null;
    }

    void NotifyEventManager(){
        if (EventManager.Instance) {
            EventManager.Instance.OnEvent(EVENT_TYPE.OnHighscoreDebriefShown, this, null);
        }
    }

    private void PlayTransitionSound(){
        if(AudioController.instance != null){
            AudioController.instance.PlayUITransitionWhoosh();
        }
    }

    private void PlayButtonSound() {
        AudioController.instance.PlayUIButtonClick();        
    }

    private void PlayButtonsPopupSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayDebriefingPassableLitePopup();
        }
    }

    void PlayNewHighscoreSound() {
        if (AudioController.instance != null) {
            AudioController.instance.PlayNewHighscore();
        }
    }
}
