/*
 * Keeps a static reference to the first instance, starts hidden, moves to the playable character's
 * position whenever it is enabled, and hides again when its animation finishes.
 */
using UnityEngine;

public class CharacterSlowdownAnimation : MonoBehaviour
{
	public static CharacterSlowdownAnimation instance;
	
	private void Awake()
	{
		Singleton();
		Hide();
	}
	
	private void Singleton()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Hide()
	{
		gameObject.SetActive(false);
	}
	
	private void OnEnable()
	{
		transform.position = AbstractPlayableCharacter.instance.Position;
	}
	
	public void OnAnimationFinished()
	{
		Hide();
	}
}
