/*
 * Spawns a copy of levelsMenuPrefab on Space, keeping only the latest copy in temp, and destroys
 * that copy on D.
 */
using UnityEngine;

public class Tester : MonoBehaviour
{
    public GameObject levelsMenuPrefab;
    public GameObject temp;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            temp = Instantiate(levelsMenuPrefab);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            if (temp != null)
            {
                Destroy(temp);
            }
        }
    }
}
