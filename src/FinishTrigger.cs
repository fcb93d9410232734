/*
 * Reports the player's arrival once: the first trigger entry disables the BoxCollider, then
 * notifies Handles if it exists. Confetti emits two bursts of 20 particles by moving one system
 * between two points.
 */
using UnityEngine;
using CylaLin;

public class FinishTrigger : MonoBehaviour {

	public static FinishTrigger instance;

    public Transform pointOfParticles1;
    public Transform pointOfParticles2;

    public ParticleSystem confettiParticles;

	void Awake () {
		instance = this;
	}

    public void Confetti()
    {
        confettiParticles.gameObject.SetActive(true);
        confettiParticles.transform.position = pointOfParticles1.position;
        confettiParticles.Emit(20);
        confettiParticles.transform.position = pointOfParticles2.position;
        confettiParticles.Emit(20);
    }

	void OnTriggerEnter(Collider _coll)
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
        if (Handles.instance != null)
        {
            Handles.instance.OnPlayerFinished();
        } 
    }
}
