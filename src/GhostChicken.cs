/*
 * Removes itself on creation whenever a revive message already exists.
 */
using UnityEngine;

public class GhostChicken : MonoBehaviour {
	void Awake () {
		if(ReviveMessage.instance != null){
			DestroyChicken();
		}
	}

	public void DestroyChicken(){
		Destroy(gameObject);
	}
}
