/*
 * Moves this object onto the target for the store's current item.
 */
using UnityEngine;

public class CoinsStoreChickenTarget : MonoBehaviour
{
    public SlidingStore store;
    public Transform[] targets;


    public void ChangeTarget()
    {
        int index = store.GetCurrentIndex();
        // The bounds check uses store.items, not targets, so targets needs at least as many
        // entries.
        if (index > -1 && index < store.items.Length)
        {
            transform.position = targets[index].position;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

   
}
