/*
 * Drives the score text, its hop animation and the score summary popup. The first object to wake
 * becomes instance; later ones stay but are not referenced.
 */
using UnityEngine;

public class ScoresUI : MonoBehaviour {

	public Transform pivotForScoresSummary;

	public static ScoresUI instance;

	public TextMesh textComponent;

	public Animation shakeAnimationComponent;

	public GameObject ScoreSummary;

	void Awake () {
		Singleton ();
	}

	void Singleton () {
		if (instance == null) {
			instance = this;
		}
	}

	public void SetScoreLabel (string _value) {
		textComponent.text = _value;
	}

	public void Shake () {
		shakeAnimationComponent.Play ("hop");
	}

	public void Reset () {
		textComponent.text = "0";
	}

	public void Hide () {
		textComponent.GetComponent<MeshRenderer> ().enabled = false;
	}

	public void InstantiateSummary (string _current, string _top) {
		
		Transform _parentTransform = GameplayHUDCanvas.instance.staticTopMiddle;

		GameObject _scoreSummary = Instantiate (ScoreSummary, _parentTransform);

		// The summary is placed under the HUD's top-middle anchor, and its local rotation,
		// position and scale are reset so it sits exactly on that anchor at full size.
		_scoreSummary.transform.localEulerAngles = Vector3.zero;
		_scoreSummary.transform.localPosition = Vector3.zero;

		float s = 1f;
		_scoreSummary.transform.localScale = new Vector3 (s, s, s);

		_scoreSummary.GetComponent<ScoresUISummary> ().Initialize (_current, _top);
	}

}
