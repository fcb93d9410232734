/*
 * Holds a named array of sprite frames with speed and looping setting.
 */
using UnityEngine;

[System.Serializable]
public class Sequence
{
    public string name;
    public Sprite[] frame;
    public float speed;
    public bool loop;

    private float time;
}
