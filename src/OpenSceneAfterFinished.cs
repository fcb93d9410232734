using UnityEngine;

/// <summary>
/// Survives scene loads and keeps only the first copy, so sceneToOpen carries across a scene
/// switch.
/// </summary>
public class OpenSceneAfterFinished : MonoBehaviour
{
	public static OpenSceneAfterFinished instance;
	public Scenes sceneToOpen;
	private void Awake()
	{
		this.Singleton();
	}
	private void Singleton()
	{
		if (OpenSceneAfterFinished.instance == null)
		{
			OpenSceneAfterFinished.instance = this;
			Object.DontDestroyOnLoad(base.gameObject);
		}
		else
		{
			Object.DestroyImmediate(base.gameObject);
		}
	}
}
