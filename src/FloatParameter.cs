using UnityEngine;

/// <summary>
/// A shared float value kept in an asset, so the objects that hold it read and write the same one.
/// </summary>
[CreateAssetMenu(fileName = "FloatParameter", menuName = "Parameters/Float")]
public class FloatParameter : ScriptableObject
{
    public float value;
}
