/*
 * Runs the gamble screen. A Play press that finds at least 100 stored coins asks the gambling
 * module to process a prize. The result delegate registered in Start deducts the 100 coins, spawns
 * the present and hides the buttons. A private state moves from Idle to Playing on a result, to
 * Present once the gift is shown, and back to Idle through the back button. Punches count only
 * while Idle, and public present callbacks drive the flight, opening and restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Gambling;
using UnityEngine;
using UnityEngine.UI;

public class GambleMaster : MonoBehaviour {
    /// <summary>
    /// Idle accepts punches and lets back leave the scene. Playing ignores both. Present makes back
    /// restart the machine.
    /// </summary>
    private enum Statement {
        Idle,
        Playing,
        Present,
    }

    public static GambleMaster instance;

    public Text labelOfCoins;

    public GameObject prefabOfPresent;
	public AlignWithTextCanvasTwoPoint eggsAlignment;

	private GamblePresent presentComponent;

    private Statement state;

    /// <summary>
    /// Coins still owed for the current result, paid one at a time in SpawnRefundedCoin.
    /// </summary>
    public int coinsToRefund;
    /// <summary>
    /// Punches to skip before the next refunded coin; zero means the next allowed punch pays.
    /// </summary>
    public int punchesBeforeCoin;

    /// <summary>
    /// Number shown on the coins label, which can lag the stored total while the counting coroutine
    /// runs.
    /// </summary>
    public int coinsOnUi;
    private int eggsOnUi;

    IEnumerator coroutine_gainCoins;


    void Awake() {
        Singleton();
    }

    /// <summary>
    /// The first instance is kept; a later one leaves the static reference unchanged and stays
    /// alive.
    /// </summary>
    void Singleton() {
        if (instance==null) {
            instance = this;
        }
    }


    void Start() {
        HandleGamblingModuleResult();
        HandleTravelingEggsCallbacks();

        UpdateCoinsLabel();
        UpdateEggsLabel();
        PlayTransitionSound();
        SendAnalytics();
        EveryplayStopRecording();
    }

	public CanvasTravelingObjectSpawner eggsSpawner;
	void HandleTravelingEggsCallbacks() {
		eggsSpawner.onFinished = OnTravelingEggFinished;
	}
	void OnTravelingEggFinished() {
		// Only the displayed count grows here; the eggs storage is not written.
		eggsOnUi++;
		EggsUILabel.instance.label.text = eggsOnUi.ToString();
		AudioController.instance.PlayTravelingEggImpact();
	}


	void EveryplayStopRecording() {
	}

	void PlayTransitionSound() {
		AudioController.instance.PlayTransitionWhoosh();
	}

    void HandleGamblingModuleResult() {
        Gambling.GamblingModule.instance.delegateGamblingResult = DelegateGamblingResult;
    }

    void UpdateCoinsLabel() {
        // Leaves the label and coinsOnUi unchanged when no coins storage exists.
        if (CoinsStorage.instance!=null) {
            coinsOnUi = CoinsStorage.instance.GetCoins();
            labelOfCoins.text = coinsOnUi.ToString();
			eggsAlignment.Align();
		}
    }

	void UpdateEggsLabel() {
		if (EggsStorage.instance!=null) {
			eggsOnUi = EggsStorage.instance.GetEggs();
		} else {
			eggsOnUi = 0;
		}
		EggsUILabel.instance.label.text = eggsOnUi.ToString();
	}

    public void GainCoinsLabel(int _value, int _step) {
        coroutine_gainCoins = Coroutine_GainUiCoins(_value, _step);
        StartCoroutine(coroutine_gainCoins);
    }

    /// <summary>
    /// Adds the step until the target is reached, clamping the last step, with one tick every 0.1
    /// seconds. From 40 with value 25 and step 10, the label shows 50, 60, then 65. A value of zero
    /// or less ends at once.
    /// </summary>
    IEnumerator Coroutine_GainUiCoins(int _value, int _step) {
        int _target = coinsOnUi + _value;
        while (coinsOnUi<_target) {
            coinsOnUi = coinsOnUi + _step;
            AudioController.instance.PlayRewardCoinsIncrease();
            if (coinsOnUi>_target) {
                 coinsOnUi = _target;
            }
            labelOfCoins.text = coinsOnUi.ToString();
			eggsAlignment.Align();
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }

    void SendAnalytics() {
    }

    public void OnPunch() {
        HidePunchAdvice();
        // Punches are ignored while a result is playing or the present is shown.
        if (state==Statement.Idle && GamblingMachine.instance.isPunchAllowed) {
            GamblingMachine.instance.PlayPunched();
            SpawnRefundedCoin();
        }
    }

    /// <summary>
    /// With punchesBeforeCoin at 0, the punch pays a coin and draws 1 to 3, since the int upper
    /// bound of Range is exclusive. After a draw of 2, the next two punches only count down and the
    /// third pays. Nothing happens once coinsToRefund reaches 0.
    /// </summary>
    void SpawnRefundedCoin() {
        if (coinsToRefund>0) {
            if (punchesBeforeCoin==0) {
                GamblingAnimation.instance.SpawnRefundedCoin();
                AddCoin();
                punchesBeforeCoin = UnityEngine.Random.Range(1, 4);
                coinsToRefund--;
            }
            else {
                punchesBeforeCoin--;
            }
        }
    }

    void AddCoin() {
        if (CoinsStorage.instance!=null) {
            // Each refunded coin is saved as it is paid rather than in one batch at the end.
            CoinsStorage.instance.SetCoins(CoinsStorage.instance.GetCoins() + 1);
            CoinsStorage.instance.Save();
        }
        UpdateCoinsLabel();
    }

    public void OnPlayButton() {
        if (IsCounsEnought()) {
            Play();
            AudioController.instance.PlayUIButtonClick();
        }
        else {
            OnNotEnoughtCoins();
            AudioController.instance.PlayUIButtonClick();
        }
    }

    bool IsCounsEnought() {
        // 100 is the play cost, the same amount SpendCoins deducts; a missing storage counts as
        // not enough.
        if (CoinsStorage.instance!=null && CoinsStorage.instance.GetCoins()>=100) {
            return true;
        }
        return false;
    }

    void OnNotEnoughtCoins() {
        StartCoroutine(Coroutine_NotEnoughtCoins());
    }

    IEnumerator Coroutine_NotEnoughtCoins() {
        // Six toggles 0.1 seconds apart blink the label three times and leave it in its starting
        // visibility before the store opens.
        for (int _i = 0; _i<6; _i++) {
            labelOfCoins.gameObject.SetActive(!labelOfCoins.gameObject.activeInHierarchy);
            yield return new WaitForSeconds(0.1f);
        }
        OpenCoinsStore();
        yield return null;
    }

    void OpenCoinsStore() {
        GenerateCoinsStoreMessage();
        TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
    }

    void GenerateCoinsStoreMessage() {
        CoinsStoreMessage.CreateMessage(CoinsStoreEntry.Gamble);
    }

    void Play() {
        HidePunchAdvice();
        ProcessPrize();
    }

    void HidePunchAdvice() {
        GamblingAnimation.instance.HidePunchHelper();
    }

    void ProcessPrize() {
        GamblingModule.instance.Process();
    }
    
    void DelegateGamblingResult(CommonResultType _commonResultType, Characters.UniqueCharacter _uniqCharacter) {
        // Stopping the counting animation before spending keeps it from overwriting the reduced
        // total. Setting state to Playing makes punches and back presses ignored until the gift is
        // shown.
        StopIncreasingCoins();
        SpendCoins();
        state = Statement.Playing;
        InstantiatePresentPrefab(_commonResultType, _uniqCharacter);
        ProcessRefund(_commonResultType, _uniqCharacter);
        MachineStartAction();
        HidePlayButton();
        HideBackButton();
    }

    void StopIncreasingCoins() {
        if (coroutine_gainCoins!=null) {
            StopCoroutine(coroutine_gainCoins);
            // Resyncs the label to the stored total after halting the animation.
            coinsOnUi = CoinsStorage.instance.GetCoins();
            labelOfCoins.text = coinsOnUi.ToString();
            Debug.Log("CONFLICT!");
        }
    }

    void SpendCoins() {
        if (CoinsStorage.instance!=null) {
            int _coins = CoinsStorage.instance.GetCoins();
            _coins = _coins - 100;
            CoinsStorage.instance.SetCoins(_coins);
            CoinsStorage.instance.Save();
            UpdateCoinsLabel();
        }
    }

    void InstantiatePresentPrefab(CommonResultType _commonResultType, Characters.UniqueCharacter _uniqCharacter) {
        GameObject _present = Instantiate(prefabOfPresent, GamblingMachine.instance.GetPresentTransform());
        // Zeroed local position and rotation seat the present exactly at the machine's present
        // transform.
        _present.transform.localPosition = Vector3.zero;
        _present.transform.localEulerAngles = Vector3.zero;
        presentComponent = _present.GetComponent<GamblePresent>();
        presentComponent.Initialize(_commonResultType, _uniqCharacter);
    }

    void MachineStartAction() {      
        GamblingMachine.instance.PlayAction();
    }

    void HidePlayButton() {
        GamblingAnimation.instance.ButtonPlayHide();
    }

    void HideBackButton() {
        GamblingAnimation.instance.ButtonBackHide();
    }

    void ProcessRefund(CommonResultType _commonResultType, Characters.UniqueCharacter _uniqCharacter) {
        // Reset first so that a non-duplicate result clears any refund left from the previous
        // round; a duplicate owes 15 coins.
        coinsToRefund = 0;
        switch(_commonResultType) {
            case CommonResultType.Duplicate:
                coinsToRefund = 15;
                break;
        }
    }

    public void OnPresentDroped() {
        BringPresentToCamera();
    }

    void BringPresentToCamera() {
        StartCoroutine(Coroutine_BringPresentToCamera());
    }

    IEnumerator Coroutine_BringPresentToCamera() {
        // Waits 0.5 seconds after the drop before fading the machine and starting the present's
        // flight.
        yield return new WaitForSeconds(0.5f);
        GamblingAnimation.instance.FadeMachineIn();
        GamblingMachine.instance.PlayPresentFlight();
        yield return null;
    }

    public void OnPresentReachedCamera() {
        OpenPresent();
        ClearAllRefundedCoins();
    }

    void ClearAllRefundedCoins() {
        GamblingAnimation.instance.CleanAllCoins();
    }

    void OpenPresent() {
        StartCoroutine(Coroutine_OpenPresent());
    }

    IEnumerator Coroutine_OpenPresent() {
        // The open animation waits 0.3 seconds, while the caller clears the refunded coins right
        // away.
        yield return new WaitForSeconds(0.3f);
        GamblingMachine.instance.PlayPresentOpen();
        ActivatePresentObject();
        yield return null;
    }

    void ActivatePresentObject() {
        if (presentComponent!=null) {
            presentComponent.Action();
        }
    }

    public void OnGiftShowed() {
        ShowButtonBack();
    }

    void ShowButtonBack() {
        // Entering Present is what lets the back button restart the machine instead of doing
        // nothing.
        state = Statement.Present;
        GamblingAnimation.instance.ButtonBackShow();
    }

    public void OnBackButton() {
        AudioController.instance.PlayUIButtonClick();
        // No case matches Playing, so during a round the press only plays the click sound.
        switch(state) {
            case Statement.Idle:
                GoBack();
                break;
            case Statement.Present:
                RestartGambling();
                break;
        }
    }

    void GoBack() {
        TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
    }

    /// <summary>
    /// Returns to Idle, destroys the present and brings the play button back. Any remaining refund
    /// carries over until the next result resets it.
    /// </summary>
    void RestartGambling() {
        state = Statement.Idle;
        GamblingMachine.instance.PlayIdle();
        if (presentComponent!=null) {
            Destroy(presentComponent.gameObject);
        }
        GamblingAnimation.instance.FadeMachineOut();
        GamblingAnimation.instance.ButtonPlayPopup();
    }
} 
