/*
 * Base component for the player character. A static instance points at the character that awoke
 * most recently. It holds an active flag, a time scale starting at 1, and settable callback slots
 * for jumps, deaths, impacts, coins, trampolines, collisions and saws. Subclasses supply the jump,
 * death and avatar behaviour.
 */
using UnityEngine;

public abstract class AbstractPlayableCharacter : MonoBehaviour {

	public static AbstractPlayableCharacter instance;	// this is the singleton intance
	protected bool _isCharacterActive = true;
	protected float _timeScale = 1;


	/// <summary>
	/// Each slot is a plain auto-property, so assigning one with = replaces whatever callback was
	/// stored before.
	/// </summary>
	public CharacterDelegate onJump { get; set; }
	public CharacterDelegate onDeath { get; set; }
	public CharacterDelegate onSlowdown { get; set; }
	public CharacterDelegate onDramaticDeath { get; set; }
	public CharacterDelegate onWeakDeathImpact { get; set; }
	public CharacterDelegate onHardDeathImpact { get; set; }
	public CharacterDelegate onCoinCollectedWhenGettingAltitude { get; set; }
	public CharacterDelegate onTrampolineJump { get; set; }
	public CharacterDelegate onCharacterCollides { get; set; }
	public CharacterDelegate onCharacterTriggers { get; set; }
	public CharacterDelegate onCharacterKilledBySaw { get; set; }

	public bool IsCharacterActive {
		get { return _isCharacterActive; }
		set { _isCharacterActive = value; }
	}

	public float TimeScale {
		get { return _timeScale; }
		set { _timeScale = value; }
	}

	/// <summary>
	/// Read live from the transform on every access, so it always reflects the current frame's
	/// position.
	/// </summary>
	public Vector3 Position {
		get { return transform.position; }
	}

	/// <summary>
	/// Each character that awakes overwrites the instance, so the last one to awake wins.
	/// </summary>
	private void Awake () {
		instance = this;
	}

	public abstract AbstractAbilities GetAbilities();
	public abstract void Jump();
	public abstract void SlowdownRotation();
	public abstract void MakeImmortal();
	public abstract void Explode( Vector3 _bombPosition );
	public abstract int GetCollisionCount();
	public abstract void MakeActionFace();
	public abstract void ParkourFullTwist();
	public abstract AbstractAvatar GetAvatar();
}
