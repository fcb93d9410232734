/*
 * Exposes a public method that destroys the GameObject this component sits on.
 */
using UnityEngine;

public class TestPrefab : MonoBehaviour
{
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
