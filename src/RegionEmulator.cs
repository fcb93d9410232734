/*
 * Keeps one region language setting alive across scene loads: the first object becomes instance,
 * and any later copy is destroyed immediately.
 */
using UnityEngine;
using CylaLin;

public class RegionEmulator : MonoBehaviour {

	public static RegionEmulator instance;
	public RegionLanguage language;

	void Awake () {
		Singleton ();
	}

	void Singleton () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}
		
}
