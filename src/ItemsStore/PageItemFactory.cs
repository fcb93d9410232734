/*
 * Creates one tile per store item. Page calls the factory set in PageSettings.
 */
using UnityEngine;

namespace ItemsStore
{

    public abstract class PageItemFactory : MonoBehaviour
    {
        public abstract PageItem CreatePageItem();
    }
}
