/*
 * Component holding a button, its image and a colour for the inactive state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsPreprocessorDependButton : MonoBehaviour {
	public Button button;
	public Image image;
	public Color inactiveColor;

	private void Start() {
	}
}
