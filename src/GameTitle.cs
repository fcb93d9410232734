/*
 * Keeps the first title as the static instance; Hide only starts the hide animation, while OnHide
 * removes the parent object holding the title.
 */
using UnityEngine;

public class GameTitle : MonoBehaviour {
	public GameObject parent;
	public static GameTitle instance;
	public Animator animatorComponent;

	void Awake () {
		Singleton();
	}

	void Singleton () {
		if(instance == null)
            instance = this;
	}

	#region Hide
	public void Hide() {
		animatorComponent.SetTrigger("hide");
	}

	public void OnHide() {
		Destroy(parent);
	}
	#endregion
}
