/*
 * Single instance that carries a chosen scene value across scene loads; later copies destroy
 * themselves in Awake.
 */
using UnityEngine;

public class OpenSceneAfterFinished : MonoBehaviour
{
	public static OpenSceneAfterFinished instance;
	public Scenes sceneToOpen;
	private void Awake()
	{
		Singleton();
	}
	private void Singleton()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}
}
