/*
 * Registers the first instance as the static one; later instances stay unregistered but alive.
 */
using UnityEngine;

public class DisableSkipLevel : MonoBehaviour {

	public static DisableSkipLevel instance;

	void Awake () {
		Singleton ();
	}

	void Singleton ()
	{
		if (instance == null) {
			instance = this;
		}
	}
}
