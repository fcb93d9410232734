/*
 * Applies the named sorting layer to the assigned mesh renderer once, at Start.
 */
using UnityEngine;

public class MeshRenderLayer : MonoBehaviour {

	public MeshRenderer renderer;
	public string sortingLayer;

	void Awake () {
	
	}

	void Start () {
		renderer.sortingLayerName = sortingLayer;
	}
}
