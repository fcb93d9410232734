using UnityEngine;

/// <summary>
/// Two transforms linked by a line in BipedLinksDrawer.
/// </summary>
[System.Serializable]
public class TwoTransforms
{
    public Transform a;
    public Transform b;
}
