/*
 * Base component declaring one initialization hook for pattern behaviours.
 */
using UnityEngine;

public abstract class AbstractPatternBehaviour : MonoBehaviour {
	public abstract void OnEachInitialization();
}
