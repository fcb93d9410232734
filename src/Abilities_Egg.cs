/*
 * An ability that drops an egg every few jumps. Start draws a random interval and spawns one egg
 * object ahead of time. Each OnJumping call counts that interval down. When the count reaches
 * zero, the same pre-spawned egg is handed to SpawnAndDrop with a force and a spin, a new interval
 * is drawn, and time is slowed unless a no-warp zone exists.
 */
using UnityEngine;

public class Abilities_Egg : AbstractAbilities {

	public GameObject eggPrefab;
	private FallingEgg eggComponent;
	private int _jumpsBeforeThrowEgg;

	private void Start()
	{
		GenerateRandomEggInterval ();
		InstantiateEgg ();
	}

	private void GenerateRandomEggInterval()
	{
		// The integer Random.Range excludes its upper bound, so n is 0 to 3 and the interval is 4,
		// 6, 8 or 10 jumps.
		int n = Random.Range (0, 4);
		switch (n) {
		case 0:
			_jumpsBeforeThrowEgg = 4;
			break;
		case 1:
			_jumpsBeforeThrowEgg = 6;
			break;
		case 2:
			_jumpsBeforeThrowEgg = 8;
			break;
		case 3:
			_jumpsBeforeThrowEgg = 10;
			break;
		}
	}

	// -------------------------------------------
	// Instantiate Egg
	private void InstantiateEgg()
	{
		GameObject egg = Instantiate (eggPrefab, transform.position, transform.rotation);
		eggComponent = egg.GetComponent<FallingEgg> ();
	}

	// -------------------------------------------
	public override void OnJumping ()
	{
		// The check comes before the decrement. From Start, an interval of 4 drops the egg on the
		// fifth jump. After a drop, the new value is decremented in the same call, so a new
		// interval of 6 drops again six jumps later.
		if (_jumpsBeforeThrowEgg == 0) {
			GenerateRandomEggInterval ();
			DropEgg ();
			WarpTime ();
		}
		_jumpsBeforeThrowEgg--;
	}

	private void WarpTime()
	{
		if (TimeWarpDisabledZone.instance == null) {
			Procedures.instance.WarpTime (0.3f);
		}
	}

	// -------------------------------------------
	// Drop Egg
	private void DropEgg()
	{
		// The push is mostly upward (2000) with a leftward part (-300 on x), and the egg also
		// spins about the z axis.
		Vector3 force = Vector3.up * 2000f + Vector3.right * -300f;
		Vector3 torque = new Vector3 (0, 0, 100);
		eggComponent.SpawnAndDrop (transform.position, transform.rotation, force, torque);
		AudioController.instance.PlayEggCreating ();

		CallHandlesCallback ();
	}

	private void CallHandlesCallback()
	{
		// No callback is made when no Handles instance exists.
		if (CylaLin.Handles.instance != null) {
			CylaLin.Handles.instance.OnCharacterCreatesEgg ();
		}
	}

	// -------------------------------------------
	public override void OnLanding ()
	{
	}

	// -------------------------------------------
	public override void OnStart ()
	{
	}

	// -------------------------------------------
	public override void OnCollectingCoin ()
	{
	}
}
