/*
 * Resets a pattern by calling Reinitialize on each listed object in list order.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessPattern : MonoBehaviour {

    public List<ReinitializableObject> reinitObjects;

	public void Reinitialize ()
    {
        foreach (ReinitializableObject _item in reinitObjects)
        {
            _item.Reinitialize();
        }
    }
}
