using UnityEngine;

/// <summary>
/// A shared Vector3 value kept in an asset, so the objects that hold it read and write the same one.
/// </summary>
[CreateAssetMenu(fileName = "Vector3Parameter", menuName = "Parameters/Vector3")]
public class Vector3Parameter : ScriptableObject
{
    public Vector3 value;
}
