/*
 * When the endless scene is destroyed, asks Procedures to tweak the quality level.
 */
using UnityEngine;

public class EndlessSceneController : MonoBehaviour, ISceneControllerDestroyable {

	public void DestroyScene ()
	{
		Procedures.instance.TweakQualityLevel();
	}
}
