/*
 * Shows the player's coin count on the debrief screen. The count is read from CoinsStorage at
 * Start, or set to 0 when there is none. It can be counted up step by step with a sound per step,
 * and the coins button opens the coin store.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebriefingCoinsLabel : MonoBehaviour {

    public static DebriefingCoinsLabel instance;
    
    public TextMesh coinsLabel;

    private int value;

    private void Awake() {
        Singleton();
    }

    private void Singleton() {
        if (instance == null) {
            instance = this;
        }
    }

    public void OnCoinsButton() {
        TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
    }

    public void AddAnimated(int _value, int _step) {
        StartCoroutine(Coroutine_AddingAnimated(_value, _step));
    }

    /// <summary>
    /// The count can overshoot the target: going from 0 to 25 in steps of 10, the label reads 10,
    /// 20, 30 and stops at 30.
    /// </summary>
    private IEnumerator Coroutine_AddingAnimated(int _value, int _step) {
        while (value < _value) {
            value += _step;
            coinsLabel.text = value.ToString();
            AudioController.instance.PlayRewardCoinsIncrease();
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }

    void Start() {
        UpdateCoinsLabel();
    }

    public void UpdateCoinsLabel() {
        value = ReadCoinsData();
        coinsLabel.text = value.ToString();
    }

    private int ReadCoinsData() {
        if (CoinsStorage.instance != null) {
            return CoinsStorage.instance.GetCoins();
        }
        return 0;
    }
}
