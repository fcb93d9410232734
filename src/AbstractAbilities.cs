/*
 * Base component declaring ability hooks for start, jump, landing and coin collection.
 */
using UnityEngine;

public abstract class AbstractAbilities: MonoBehaviour {
	public abstract void OnStart();
	public abstract void OnJumping();
	public abstract void OnLanding();
	public abstract void OnCollectingCoin();
}
