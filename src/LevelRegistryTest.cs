/*
 * Logs the registry's level count, its last level, and the level that follows "PassableLevel01".
 */
using UnityEngine;
using CylaLin;

public class LevelRegistryTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        Debug.Log(PassableLevelsRegistry.GetLevelsLength().ToString());

        // The last index is the count minus one.
        Debug.Log(PassableLevelsRegistry.GetLevelByIndex(PassableLevelsRegistry.GetLevelsLength() - 1));

        Debug.Log(PassableLevelsRegistry.GetNextPassableLevel("PassableLevel01"));
	}
}
