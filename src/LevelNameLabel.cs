/*
 * OnFadedOut destroys the whole GameObject this component sits on, not just the component.
 */
using UnityEngine;

public class LevelNameLabel : MonoBehaviour 
{

    public void OnFadedOut()
    {
        Destroy(gameObject);
    }
}
