using UnityEngine;

public static class VAlgorithms
{
    /// <summary>
    /// The velocity of a body's point lying _radius from _center towards _point: the body's own
    /// velocity plus what its spin adds there.
    /// </summary>
    public static Vector3 GetPointCentrifugalVelocity(Vector3 _center, Vector3 _velocity, Vector3 _angularVelocity, Vector3 _point, float _radius)
    {
        Vector3 _arm = (_point - _center).normalized * _radius;
        return _velocity + Vector3.Cross(_angularVelocity, _arm);
    }
}
