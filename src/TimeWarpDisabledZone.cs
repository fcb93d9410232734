/*
 * Publishes the first instance to run Awake as the static instance; later ones leave it unchanged.
 */
using UnityEngine;

public class TimeWarpDisabledZone : MonoBehaviour
{
    public static TimeWarpDisabledZone instance;

    void Awake()
    {
        Singleton();
    }

    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
