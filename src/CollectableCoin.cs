/*
 * A coin the character collects once. Collecting plays particles and tells Handles, then either
 * destroys objToDestroy or, with sleepForReinit, hides it and disables its collider so that
 * Reinitialize can bring it back.
 */
using UnityEngine;
using CylaLin;

public class CollectableCoin : ReinitializableObject {

	/// <summary>
	/// Guards against counting a coin twice before it is destroyed or hidden.
	/// </summary>
	private bool _isActive = true;

	public Collider coinCollider;

	public bool sleepForReinit = false;
	public bool TimeWarpDisabled = false;

	// ** do not put collider on the object you want to destroy; otherwise it will conflict with charater's interaction

	public GameObject objToDestroy;

	public Animation animationComponent;

	public override void Reinitialize() {
		AwakeCoin();
	}

	public void InteractWithCharacter() {
		if ( _isActive ) {
			_isActive = false;
			Particles.instance.EmitCoinCollectingParticles( transform.position );
			NotifyGameAboutCoinCollected();

			if ( ! sleepForReinit ) {
				DestroyCoin();
			} else {
				SleepCoin();
			}
		}
	}

	private void NotifyGameAboutCoinCollected() {
		if ( Handles.instance != null ) {
			Handles.instance.OnCoinCollected();
		}
	}

	private void DestroyCoin() {
		Destroy( objToDestroy );
	}

	private void SleepCoin() {
		coinCollider.enabled = false;
		objToDestroy.SetActive( false );
	}

	/// <summary>
	/// Restores the collider and the object and allows collecting again.
	/// </summary>
	private void AwakeCoin() {
		_isActive = true;

		coinCollider.enabled = true;
		objToDestroy.SetActive( true );
	}

	private void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position, 0.5f);
	}

}
