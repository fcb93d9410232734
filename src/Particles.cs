/*
 * Provides one shared access point for a fixed set of particle effects. Each Emit method moves its
 * particle system to the given world position and fires an immediate burst. Because each effect
 * uses a single system, bursts at different places all come from that same system.
 */
using UnityEngine;

public class Particles : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so callers can use it only after this component has woken. If several
    /// instances wake, the last one to do so wins.
    /// </summary>
    public static Particles instance;

    public ParticleSystem dust_burst_particles;
    public ParticleSystem coin_burst_particles;
    public ParticleSystem explosion_particles;
    public ParticleSystem saw_blood_particles;
    public ParticleSystem bomb_blood_particles;
    public ParticleSystem collectingItemParticles;
    public ParticleSystem reviveParticles;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Revive fires the smallest burst, 10 particles, while most other effects fire 15.
    /// </summary>
    public void EmitReviveParticles(Vector3 position)
    {
        reviveParticles.transform.position = position;
        reviveParticles.Emit(10);
    }

    public void EmitCollectingItemParticles(Vector3 position)
    {
        collectingItemParticles.transform.position = position;
        collectingItemParticles.Emit(15);
    }

    public void EmitDustParticles(Vector3 position)
    {
        dust_burst_particles.transform.position = position;
        dust_burst_particles.Emit(15);
    }

    public void EmitCoinCollectingParticles(Vector3 position)
    {
        coin_burst_particles.transform.position = position;
        coin_burst_particles.Emit(15);
    }

    public void EmitExplosionParticles(Vector3 position)
    {
        explosion_particles.transform.position = position;
        explosion_particles.Emit(15);
    }

    /// <summary>
    /// Saw blood fires the largest burst, 20 particles.
    /// </summary>
    public void EmitSawBloodParticles(Vector3 position)
    {
        saw_blood_particles.transform.position = position;
        saw_blood_particles.Emit(20);
    }

    public void EmitBombBloodParticles(Vector3 position)
    {
        bomb_blood_particles.transform.position = position;
        bomb_blood_particles.Emit(15);
    }



}
