/*
 * Drives an orthographic editor camera: the zoom buttons step through a table of sizes with a
 * short tween, and a drag that starts off any collider pans a pivot transform. Each zoom request
 * stops the running tween before starting a new one, so only the latest target is animated. Each
 * Update first checks mouse press and release, then moves the pivot while panning is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EditorCamera : MonoBehaviour {

	public static EditorCamera instance;

    public Transform cameraPivot;
    public float[] zoomValues;
    /// <summary>
    /// Current slot in zoomValues; ZoomIn and ZoomOut clamp it to 0..Length-1 before reading the
    /// table.
    /// </summary>
    public int zoomIndex;

    float panningSpeed = 0.2f;
    Vector3 cameraOffset;

    bool isPanningStarted;

    IEnumerator coroutineZoomingCamera;

	void Awake ()
    {
        Singleton();
        isPanningStarted = false;
	}

	void Singleton	()
	{
		if (instance == null) {
			instance = this;
		}
	}

    public void ZoomIn()
    {
        // ZoomIn moves down the table; from 0 it goes to -1 and is clamped back to 0, so the same
        // size is tweened to again.
        zoomIndex--;
        if (zoomIndex < 0)
        {
            zoomIndex = 0;
        }
        ZoomCamera(zoomValues[zoomIndex]);
    }

    public void ZoomOut()
    {
        zoomIndex++;
        if (zoomIndex > zoomValues.Length-1)
        {
            zoomIndex = zoomValues.Length -1;
        }
        ZoomCamera(zoomValues[zoomIndex]);
    }

    void ZoomCamera(float _zoom)
    {
        Debug.Log(_zoom);
        if (coroutineZoomingCamera != null)
        {
            StopCoroutine(coroutineZoomingCamera);
        }
        coroutineZoomingCamera = CoroutineZoom(_zoom);
        StartCoroutine(coroutineZoomingCamera);
    }

    IEnumerator CoroutineZoom(float _zoom)
    {
        float _time = 0;
        float _currentZoom = Camera.main.orthographicSize;

        // The tween is linear: time rises by deltaTime*10 per frame, so it spans about 0.1 s; from
        // size 5 to 8 it sets 5 + 3*t.
        float _difference = _zoom - _currentZoom;
        while (_time < 1)
        {
            _time += Time.deltaTime * 10;
            // Clamping to 1 makes the last frame land exactly on the target size.
            if (_time > 1)
            {
                _time = 1;
            }
            SetZoom(_currentZoom + _difference * _time);
            yield return null;
        }
        yield return null;
    }

    void SetZoom(float _zoom)
    {
        Camera.main.orthographicSize = _zoom;
    }

    void Update () {
        HandleInput();
        Panning();
	}

    void HandleInput()
    {
        Touch();
    }

    void Touch()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A press over any collider within 100 units does not start panning.
            if (!IsTouchingCollider())
            {
                StartPanning();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (isPanningStarted)
            {
                StopPanning();
            }
        }
    }

    void StartPanning()
    {
        cameraOffset = cameraPivot.position - GetPointOnPlane(0);
        isPanningStarted = true;
    }

    void StopPanning()
    {
        isPanningStarted = false;
    }

    bool IsTouchingCollider()
    {
        RaycastHit hit;
        if (Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100))
        {
            return true;
        }
        return false;
    }

    Vector3 GetPointOnPlane(float planeOffset)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 rayOrigin = ray.GetPoint(0);
        Vector3 rayDirection = ray.direction;

        // Solves origin.z + t*direction.z = planeOffset for t, giving where the mouse ray meets
        // the plane at that z.
        float zOffset = (planeOffset - rayOrigin.z) / rayDirection.z;

        return new Vector3
        {
            x = rayOrigin.x + zOffset * rayDirection.x,
            y = rayOrigin.y + zOffset * rayDirection.y,
            z = planeOffset
        };
    }

    void Panning()
    {
        if (isPanningStarted)
        {
            if (Input.GetMouseButton(0))
            {
                // Moves the pivot opposite to the mouse axis delta, scaled by panningSpeed 0.2,
                // only while the button stays held.
                cameraPivot.position += new Vector3 (-Input.GetAxis("Mouse X"),-Input.GetAxis("Mouse Y"),0)*panningSpeed;
            }
        }
    }
}
