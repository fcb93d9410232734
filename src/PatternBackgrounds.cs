/*
 * Copies the far and middle background planes once at Start, naming each copy after this object.
 * OnReinitialize moves the copies back onto the originals' current positions.
 */
using UnityEngine;

public class PatternBackgrounds : MonoBehaviour
{
	public GameObject middlePlane;
	public GameObject farPlane;
	private GameObject farGhost;
	private GameObject middleGhost;
	private void Start()
	{
		farGhost = CopyObject(farPlane, "far");
		middleGhost = CopyObject(middlePlane, "middle");
	}
	private GameObject CopyObject(GameObject reference, string name)
	{
		GameObject _ghost = Instantiate(reference);
		_ghost.transform.position = reference.transform.position;
		_ghost.transform.rotation = reference.transform.rotation;
		_ghost.name = gameObject.name + "_bg_ghost_" + name;
		return _ghost;
	}
	/// <summary>
	/// Only positions are reset; the copies keep whatever rotation they have.
	/// </summary>
	public void OnReinitialize()
	{
		this.farGhost.transform.position = this.farPlane.transform.position;
		this.middleGhost.transform.position = this.middlePlane.transform.position;
	}
}
