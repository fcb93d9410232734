using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records every listed RecordingRigidbody in each LateUpdate. While Space is held, it freezes
/// their physics and plays frames back through PopFrame. Releasing Space hands them back to
/// physics, and recording resumes on the next frame.
/// </summary>
public class CharacterRecorder : MonoBehaviour
{
    public List<RecordingRigidbody> bodies;
    bool isRewinding = false;

	// Use this for initialization
	void Start () {
        foreach (RecordingRigidbody body in bodies)
        {
            body.Initialize();
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void LateUpdate()
    {
        if (!isRewinding)
        {
            foreach (RecordingRigidbody body in bodies)
            {
                body.RecordFrame();
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Bodies are made kinematic so that physics does not move them during playback.
            isRewinding = true;

            foreach (RecordingRigidbody body in bodies)
            {
                body.body.isKinematic = true;
            }
        }

        // On the frame Space is pressed, recording has already run above, so that frame's snapshot
        // is the first one popped.
        if (isRewinding)
        {
            foreach (RecordingRigidbody body in bodies)
            {
                body.PopFrame();
            }
        }

        if (Input.GetKeyUp(KeyCode.Space))
        {
            isRewinding = false;

            foreach (RecordingRigidbody body in bodies)
            {
                body.body.isKinematic = false;
            }
        }
    }
}
