/*
 * Closes the panel once: the first close click plays a sound if an AudioController exists and
 * fires the hide trigger, and OnFadedOut later destroys the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DevelopersCanvas : MonoBehaviour {

	public Animator animatorController;
	bool isEnabled = true;

	public void OnCloseButton()
	{
		if (isEnabled)
		{
			isEnabled = false;
			if (AudioController.instance)
			{
				AudioController.instance.PlayUIButtonClick();
			}
			animatorController.SetTrigger("hide");
		}
	}

	public void OnFadedOut()
	{
		Destroy(this.gameObject);
	}
}
