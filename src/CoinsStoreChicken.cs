/*
 * Makes a store character follow a target. While idle, a difference in x starts a coroutine that
 * waits delay seconds and then switches to chasing. While chasing, it moves toward the target and
 * snaps to it once within 0.1 units, then goes back to idle. Each state change fires an animator
 * trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsStoreChicken : MonoBehaviour {

	public float delay;
	private enum Statement { Chasing, Idle }

	private Statement state = Statement.Idle;

	public Animator animatorComponent;

	public Transform target;

	/// <summary>
	/// Set while PrepareToGo runs, so the idle state never starts a second wait.
	/// </summary>
	private bool coroutine = false;

	private void Start() {
	}

	private void Update() {
		Behaviour();
	}

	private void Behaviour() {
		switch( state ) {
			case Statement.Chasing: 
				Chase();
				break;

			case Statement.Idle:
				Targeting();
				break;
		}
	}

	private void Chase() {
		// Only the x difference starts a step, though the step itself moves on all axes.
		if ( target.position.x != transform.position.x ) {
			Vector3 diff = target.position - transform.position;
			// Moves toward the target at 8 world units per second, without passing it.
			transform.Translate( diff.normalized * Mathf.Min( Time.deltaTime * 8.0f, diff.magnitude ), Space.World );

			Catching();
		}
	}

	/// <summary>
	/// Snapping when closer than 0.1 ends the chase exactly on the target.
	/// </summary>
	private void Catching() {
		if ( ( Vector3.Distance( target.position , transform.position ) ) < 0.1f ) {
			transform.position = target.position;
			SetIdleState();
		}
	}

	private void SetIdleState() {
		animatorComponent.SetTrigger("idle");
		state = Statement.Idle;
	}

	private void Targeting() {
		if ( target.position.x != transform.position.x && !coroutine ) {
			StartCoroutine( PrepareToGo() );
		}
	}

	private void SetChasingState() {
		animatorComponent.SetTrigger("chase");
		state = Statement.Chasing;
	}

	private IEnumerator PrepareToGo() {
		coroutine = true;
		yield return new WaitForSeconds( delay );
		SetChasingState();
		// The flag clears one frame after the chase begins.
		yield return null;
		coroutine = false;
	}

	public void ChangeTarget() {
		Debug.Log("change target");
	}

}
