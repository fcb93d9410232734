/*
 * Creates a persistent marker object; if one already exists, the new copy destroys itself in
 * Awake, so at most one survives.
 */
using UnityEngine;

public class ReviveMessage : MonoBehaviour {

	public static ReviveMessage instance;

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public static void Create () {
		new GameObject ("ReviveMessage").AddComponent<ReviveMessage> ();
	}

}
