/*
 * Takes snapshots of a Rigidbody's position, rotation and velocities on each RecordFrame call.
 * PopFrame restores the newest snapshot first, so repeated pops walk the body back through its
 * recorded states. Popping an empty stack leaves the body untouched.
 */
using System.Collections.Generic;
using UnityEngine;


public class RecordingData
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 velocity;
    public Vector3 angularVelocity;
}


[System.Serializable]
public class RecordingRigidbody
{
    public Rigidbody body;
    public Stack<RecordingData> data;

    public void Initialize()
    {
        // Must run before RecordFrame or PopFrame, because until then data is null.
        data = new Stack<RecordingData>();
    }

    public void RecordFrame()
    {
        var d = new RecordingData();
        d.position = body.position;
        d.rotation = body.rotation;
        d.velocity = body.velocity;
        d.angularVelocity = body.angularVelocity;

        data.Push(d);
    }

    public void PopFrame()
    {
        if (data.Count == 0) return;
        var d = data.Pop();
        body.position = d.position;
        body.rotation = d.rotation;
        body.velocity = d.velocity;
        body.angularVelocity = d.angularVelocity;
    }
}
