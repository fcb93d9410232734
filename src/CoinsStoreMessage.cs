/*
 * Carries the coin store's entry point across a scene load as a persistent singleton, which
 * CoinsStore reads and destroys.
 */
using UnityEngine;

public class CoinsStoreMessage : MonoBehaviour {

	public static CoinsStoreMessage instance;

	public CoinsStoreEntry entry;

	private void Awake() {
		Singleton();
	}

	private void Singleton() {
		if ( instance == null ) {
			instance = this;
			DontDestroyOnLoad( gameObject );
		} else {
			DestroyImmediate( gameObject );
		}
	}

	/// <summary>
	/// AddComponent runs Awake at once. If a message already exists, the new object destroys itself
	/// and the entry is written onto the existing instance.
	/// </summary>
	public static void CreateMessage( CoinsStoreEntry _entry ) {
		GameObject obj = new GameObject("Coins store message");
		obj.AddComponent<CoinsStoreMessage>();
		instance.entry = _entry;
	}


}
