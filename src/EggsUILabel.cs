/*
 * Shows the stored egg count in a TextMesh; Awake fills it only if EggsStorage exists, while
 * UpdateLabel assumes it does.
 */
using UnityEngine;

public class EggsUILabel : MonoBehaviour {

	public static EggsUILabel instance;
	public TextMesh label;


	void Awake () {
		Singleton ();
		SetupLabel ();
	}

	void Singleton ()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void SetupLabel ()
	{
		if (EggsStorage.instance != null) {
			label.text = EggsStorage.instance.GetEggs ().ToString ();
		}
	}

	public void UpdateLabel ()
	{
		label.text = EggsStorage.instance.GetEggs ().ToString ();
	}
}
