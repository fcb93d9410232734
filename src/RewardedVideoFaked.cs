/*
 * Simulates a rewarded video. The bar fills at 0.6 per second, taking about 1.7 s to reach full,
 * and closing before it fills raises the closed event instead of the end event.
 */
using UnityEngine;
using UnityEngine.UI;
using CylaLin.GameEvents;

public class RewardedVideoFaked : MonoBehaviour {

	public GameEvent onRewardedVideoClosed;
	public GameEvent onRewardedVideoEnd;

	public Image bar;
	float t;

	public void OnCloseButton () {
		if (t >= 1f) {
			onRewardedVideoEnd.OnEvent ();
			Destroy (gameObject);
		} else {
			onRewardedVideoClosed.OnEvent ();
			Destroy (gameObject);
		}
	}

	void Update () {
		if (t < 1f) {
			t += Time.deltaTime * 0.6f;
			bar.fillAmount = t;
		} 
	}

}
