/*
 * On Start, plays gameplay music when an AudioController exists.
 */
using UnityEngine;

public class PassableStartScenario : MonoBehaviour
{
	private void Start()
	{
		ProcessMusic();
	}
	private void ProcessMusic()
	{
		if (AudioController.instance != null)
		{
			Music.Instance.PlayGameplayMusic();
		}
	}
}
