/*
 * Keyboard driver for an ads ribbon: keys 1 to 3 pick its three display modes and Space hides it.
 */
using UnityEngine;

public class AdsRibbon_TEST : MonoBehaviour {
	public AdsRibbon adsRibbon;
	private void Update() {
		if (Input.GetKeyDown(KeyCode.Alpha1))
			adsRibbon.ShowNoAdsOnly();
		if (Input.GetKeyDown(KeyCode.Alpha2))
			adsRibbon.ShowVideoOnly();
		if (Input.GetKeyDown(KeyCode.Alpha3))
			adsRibbon.ShowNoadsWithVideo();
		if (Input.GetKeyDown(KeyCode.Space))
			adsRibbon.Hide();
	}
}
