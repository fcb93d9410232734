/*
 * Start destroys this component only, leaving the GameObject and any Light on it in place.
 */
using UnityEngine;

public class LightOptimizer : MonoBehaviour
{
    public Light lightComponent;
    private void Start()
    {
        Destroy(this);
    }
}
