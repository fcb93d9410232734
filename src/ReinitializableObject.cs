/*
 * Abstract component base where each subclass supplies its own Reinitialize.
 */
using UnityEngine;

public abstract class ReinitializableObject : MonoBehaviour 
{
    public abstract void Reinitialize();
}
