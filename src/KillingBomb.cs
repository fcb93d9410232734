/*
 * A bomb that arms when an object on layer 8 collides with it and explodes after detonationTimer.
 * A character still within damageRange is exploded with a fitting sound, and particles, a decal
 * and a hard camera shake follow. The bomb is then either destroyed or, with sleepForReinit,
 * hidden with its collider off so Reinitialize can restore it. _isActivated makes each bomb
 * detonate once until it is reinitialized.
 */
using System.Collections;
using UnityEngine;

public class KillingBomb : ReinitializableObject
{
	// mechanics
	public bool sleepForReinit;
	public float damageRange;
	public float detonationTimer;

	public GameObject spriteOfDecal;
	public GameObject objectOfLighter;
	public GameObject objectOfIdleLighter;

	public AudioSource audioSource;
	bool _isActivated;

    public AudioClip clipCharging, clipExplosion;
    public AudioClip[] clipDeadlyExplosion;
    public GameObject bombGraphics;
    public Collider bombCollider;

    public override void Reinitialize()
    {
        // Restores graphics and collider, then clears the armed flag, relights the idle lighter
        // and hides the decal left by the last explosion.
        AwakeBomb();
        _isActivated = false;
        ResetLighter();
        HideDecal();
    }

	void OnCollisionEnter(Collision coll)
	{
		if (coll.collider.gameObject.layer == 8)
		{
			Activate(coll.collider.gameObject);
		}
	}

	void Activate(GameObject _gameObject)
	{
		if (!_isActivated)
		{
			PlayChargingSound();
			_isActivated = true;
			// The colliding object is passed on and checked for range only at detonation time.
			StartCoroutine(Coroutine_Detonate(_gameObject));
		}
	}

    void PlayChargingSound()
    {
        if(AudioController.instance.IsSfxEnabled())
        {
            audioSource.clip = clipCharging;
            audioSource.Play();
        }
    }

    void PlayExplodeSound()
    {
        if(AudioController.instance.IsSfxEnabled())
        {
            audioSource.clip = clipExplosion;
            audioSource.Play();
        }  
    }

    void PlayDeadlyExplosionSound()
    {
        if(AudioController.instance.IsSfxEnabled())
        {
            // Int Random.Range excludes the max, so any index from 0 to Length - 1 can be picked.
            int random = Random.Range(0, clipDeadlyExplosion.Length);
            audioSource.clip = clipDeadlyExplosion[random];
            audioSource.Play();
        }   
    }

	IEnumerator Coroutine_Detonate(GameObject _gameObject)
	{
		ChangeLighterToCharged();

		yield return new WaitForSeconds(detonationTimer);

		ExplodeCharacter(_gameObject);

		BurstParticles();

        ShowDecal();

        // Decal and audio object are unparented before Destroy, so the decal stays on the ground
        // and the explosion sound keeps playing.
        if (!sleepForReinit)
        {
            DropDecalOnGround();
            DropAudioObject();
            DestroyBomb();
        }
        else
        {
            // Sleeping leaves _isActivated set, so the bomb ignores collisions until Reinitialize.
            SleepBomb();
        }

        Procedures.instance.ShakeCameraHard();

		yield return null;
	}

	void ChangeLighterToCharged()
	{
		objectOfIdleLighter.SetActive (false);
		objectOfLighter.SetActive (true);
	}

	void ResetLighter()
	{
		objectOfIdleLighter.SetActive (true);
		objectOfLighter.SetActive (false);
	}

	void ExplodeCharacter(GameObject _gameObject)
	{
		// Distance uses positions at detonation time; an object that moved out of range only hears
		// the plain explosion.
		if (Vector3.Distance(_gameObject.transform.position, transform.position) <= damageRange) 
		{
			AbstractPlayableCharacter _apc = _gameObject.GetComponent<AbstractPlayableCharacter> ();
            if (_apc != null)
            {
                // The deadly sound is chosen only while the hero is alive; otherwise the plain
                // explosion plays.
                if (GameplayData.instance.isHeroAlive)
                {
                    PlayDeadlyExplosionSound();
                }
                else
                {
                    PlayExplodeSound();
                }
                _apc.Explode(transform.position);
            }
        }
        else
        {
            PlayExplodeSound();
        }
	}

	void BurstParticles()
	{
		Particles.instance.EmitExplosionParticles (transform.position);
	}

	void DropDecalOnGround()
	{
		spriteOfDecal.transform.parent = null;
	}

    void ShowDecal()
    {
        spriteOfDecal.SetActive(true);
    }

    void HideDecal()
    {
        spriteOfDecal.SetActive(false);
    }

    void DropAudioObject()
	{
		audioSource.gameObject.transform.parent = null;
	}

	void DestroyBomb()
	{
		Destroy (gameObject);
	}

    void SleepBomb()
    {
        bombGraphics.SetActive(false);
        bombCollider.enabled = false;
    }

    void AwakeBomb()
    {
        bombGraphics.SetActive(true);
        bombCollider.enabled = true;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, damageRange);
    }
}
