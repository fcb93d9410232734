using UnityEngine;

/// <summary>
/// A shared int value kept in an asset, so the objects that hold it read and write the same one.
/// </summary>
[CreateAssetMenu(fileName = "IntParameter", menuName = "Parameters/Int")]
public class IntParameter : ScriptableObject
{
    public int value;
}
