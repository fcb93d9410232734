using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns copies of an object on a canvas that burst out from a start point and then fly, one
/// after another, to the end point (a coins or eggs label). onFinished is called once per arriving
/// object.
/// </summary>
public class CanvasTravelingObjectSpawner : MonoBehaviour
{
    public GameObject travelingObject;
    public Transform startPoint;
    public Transform endPoint;

    [Header("Timing")]
    public float spreadTime = 0.3f;
    public float travelTime = 0.6f;
    /// <summary>
    /// Delay between the departures of two objects.
    /// </summary>
    public float interval = 0.05f;

    public CanvasTravelingObjectSpawnerDelegate onFinished;

    /// <summary>
    /// The objects spread evenly on a circle of the given radius, in the canvas units of this
    /// object, around the start point.
    /// </summary>
    public void SpawnObjectsCircular(int _count, float _radius)
    {
        Vector3 _startPosition = startPoint.position;

        for (int i = 0; i < _count; i++)
        {
            float _angle = i * 2.0f * Mathf.PI / _count;
            Vector3 _offset = new Vector3(Mathf.Cos(_angle), Mathf.Sin(_angle), 0.0f) * _radius;

            GameObject _object = Instantiate(travelingObject, transform);
            _object.transform.position = _startPosition;

            StartCoroutine(CoroutineTravel(_object.transform, _offset, i * interval));
        }
    }

    IEnumerator CoroutineTravel(Transform _object, Vector3 _offset, float _delay)
    {
        Vector3 _start = _object.localPosition;
        Vector3 _spread = _start + _offset;

        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / spreadTime;
            if (t > 1.0f)
            {
                t = 1.0f;
            }
            _object.localPosition = Vector3.Lerp(_start, _spread, t);
            yield return null;
        }

        yield return new WaitForSeconds(_delay);

        Vector3 _from = _object.position;
        t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / travelTime;
            if (t > 1.0f)
            {
                t = 1.0f;
            }
            _object.position = Vector3.Lerp(_from, endPoint.position, t);
            yield return null;
        }

        Destroy(_object.gameObject);

        if (onFinished != null)
        {
            onFinished();
        }
    }
}
