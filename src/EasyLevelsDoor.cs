/*
 * Switches to the easy levels store scene through the transition controller when invoked.
 */
using UnityEngine;

public class EasyLevelsDoor : MonoBehaviour
{

	public void OpenEasyLevelsStore()
	{
		TransitionController.Instance.SwitchScene(Scenes.EasyLevelsStore);
	}
}
