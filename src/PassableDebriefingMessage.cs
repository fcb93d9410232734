/*
 * Single instance that carries a passable level result across scene loads; a second copy is
 * destroyed at once in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PassableDebriefingMessage : MonoBehaviour
{
	public PassableLevelResult coinsResult;
	public static PassableDebriefingMessage instance;
	private void Awake()
	{
		if (PassableDebriefingMessage.instance == null)
		{
			PassableDebriefingMessage.instance = this;
			Object.DontDestroyOnLoad(gameObject);
		}
		else
		{
			Object.DestroyImmediate(gameObject);
		}
	}
	private void Start()
	{
	}
}
