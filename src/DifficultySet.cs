/*
 * Deactivates every hideList object, then activates every showList object, so an object listed in
 * both ends up active.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DifficultySet
{
	public List<GameObject> hideList;
	public List<GameObject> showList;

	public void Setup()
	{
		foreach (GameObject o in hideList)
		{
			o.SetActive(false);
		}
		foreach (GameObject o in showList)
		{
			o.SetActive(true);
		}
	}
}
