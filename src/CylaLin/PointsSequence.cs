namespace CylaLin
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A shape kept in an asset: points in the unit span (x along the span, y across it, scaled by
    /// its length) that a procedural background stretches between two ends.
    /// </summary>
    [CreateAssetMenu(fileName = "PointsSequence", menuName = "Containers/Points Sequence")]
    public class PointsSequence : ScriptableObject
    {
        public List<Vector3> points = new List<Vector3>();
    }
}
