/*
 * Records the target transform's local position and rotation into seven curves every interval
 * seconds. When F is pressed, it writes them into _clip as localPosition and localRotation curves
 * on the clip's root object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunTimeAnimationBaker : MonoBehaviour {

	public float interval;
	public Transform targetTransform;
	public AnimationClip _clip;

	AnimationCurve _posX;
	AnimationCurve _posY;
	AnimationCurve _posZ;

	AnimationCurve _rotX;
	AnimationCurve _rotY;
	AnimationCurve _rotZ;
	AnimationCurve _rotW;

	/// <summary>
	/// Key time advances by interval on each sample rather than by measured time, so keys are
	/// evenly spaced: with an interval of 0.1 they land at 0, 0.1, 0.2 and so on.
	/// </summary>
	float time;
	bool stop;

	void Start () {
		_posX = new AnimationCurve ();
		_posY = new AnimationCurve ();
		_posZ = new AnimationCurve ();

		_rotX = new AnimationCurve ();
		_rotY = new AnimationCurve ();
		_rotZ = new AnimationCurve ();
		_rotW = new AnimationCurve ();

		StartCoroutine (Coroutine_Record ());
	}

	IEnumerator Coroutine_Record () {
		// The flag is checked after each wait, so pressing F ends recording without taking another
		// sample.
		while (!stop) {
			BakeKeysFromTargetTransform (time);
			time += interval;
			yield return new WaitForSeconds (interval);
		}
			
		ApplyCurvesToClip ();

		Debug.Log ("curves applied");
		yield return null;
	}

	void BakeKeysFromTargetTransform (float _time) {
		AddTransformKey (_time, targetTransform.localPosition, targetTransform.localRotation);
	}

	/// <summary>
	/// The quaternion is split into separate x, y, z and w curves, one per component.
	/// </summary>
	void AddTransformKey (float _time, Vector3 _position, Quaternion rotation) {
		_posX.AddKey (_time, _position.x);
		_posY.AddKey (_time, _position.y);
		_posZ.AddKey (_time, _position.z);

		_rotX.AddKey (_time, rotation.x);
		_rotY.AddKey (_time, rotation.y);
		_rotZ.AddKey (_time, rotation.z);
		_rotW.AddKey (_time, rotation.w);
	}

	void Update () {
		StopRecordOnKey ();
	}

	void StopRecordOnKey () {
		if (Input.GetKeyDown (KeyCode.F)) {
			Debug.Log ("Stop initiated");
			stop = true;
		}
	}

	/// <summary>
	/// The empty path targets the object the clip plays on, not a child.
	/// </summary>
	void ApplyCurvesToClip () {
		// Apply curves
		_clip.SetCurve (string.Empty, typeof(Transform), "localPosition.x", _posX);
		_clip.SetCurve (string.Empty, typeof(Transform), "localPosition.y", _posY);
		_clip.SetCurve (string.Empty, typeof(Transform), "localPosition.z", _posZ);

		_clip.SetCurve (string.Empty, typeof(Transform), "localRotation.x", _rotX);
		_clip.SetCurve (string.Empty, typeof(Transform), "localRotation.y", _rotY);
		_clip.SetCurve (string.Empty, typeof(Transform), "localRotation.z", _rotZ);
		_clip.SetCurve (string.Empty, typeof(Transform), "localRotation.w", _rotW);

	}

}
