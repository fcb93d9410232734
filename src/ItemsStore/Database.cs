/*
 * The source of store items. A subclass returns the list that ItemsStore passes to
 * Catalogue.BuildPages.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public abstract class Database : MonoBehaviour
    {
        public abstract List<ItemData> Cache();
    }
}
