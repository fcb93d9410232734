/*
 * Only holds references to the far and middle background layers.
 */
using UnityEngine;

public class PatternBackground : MonoBehaviour
{
    public GameObject far;
    public GameObject middle;
}
