/*
 * Keeps one persistent list of achievements and, once services report a connection, asks each
 * achievement to unlock itself if it was achieved. The first instance survives scene loads, and
 * later copies are destroyed at once.
 */
using System.Collections.Generic;
using UnityEngine;
using CylaLin.Achievements;

public class AchievementsManager : MonoBehaviour
{
	public static AchievementsManager instance;

	[Header("Achievements")]
	public List<Achievement> achievements;

	#region Singleton
	private void Awake()
	{
		Singleton ();
	}

	private void Singleton()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}
	#endregion

	// -------------------------------------------
	public void OnServicesConnected()
	{
		UnlockAllSavedAchievements ();
	}

	private void UnlockAllSavedAchievements()
	{
		// Nothing is unlocked while no GameService instance exists.
		if (GameService.instance != null) {
			foreach (Achievement a in achievements) {
				a.UnlockIfAchieved ();
			}
		}
	}
}
