using UnityEngine;

/// <summary>
/// A shared bool value kept in an asset, so the objects that hold it read and write the same one.
/// </summary>
[CreateAssetMenu(fileName = "BoolParameter", menuName = "Parameters/Bool")]
public class BoolParameter : ScriptableObject
{
    public bool value;
}
