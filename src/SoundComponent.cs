/*
 * Plays jump, landing and finish clips through one shared AudioSource; each Play method swaps the
 * clip and restarts playback, so a new sound stops the current one.
 */
using UnityEngine;

public class SoundComponent : MonoBehaviour
{
    public AudioSource source;

    public AudioClip jump;
    public AudioClip landing;
    public AudioClip finish;
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void PlayJump()
    {
        source.clip = jump;
        source.Play();
    }
    public void PlayLanding()
    {
        source.clip = landing;
        source.Play();
    }
    public void PlayFinish()
    {
        source.clip = finish;
        source.Play();
    }
}
