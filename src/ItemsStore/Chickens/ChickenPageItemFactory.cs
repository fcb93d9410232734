/*
 * Instantiates the configured prefab once per store slot and returns its PageItem component, or
 * null if the prefab has none.
 */
using ItemsStore;
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickenPageItemFactory : PageItemFactory
    {
        public GameObject pageItemPrefab;
        
        public override PageItem CreatePageItem()
        {
            GameObject pageItemObject = Instantiate(pageItemPrefab);
            return pageItemObject.GetComponent<PageItem>();
        }
    }
}
