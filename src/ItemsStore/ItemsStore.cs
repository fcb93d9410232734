/*
 * On Start, gets items from the assigned Database and hands them to the Catalogue to build its
 * pages, so both references must be set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public class ItemsStore : MonoBehaviour
    {
        public Database _database;
        public Catalogue _catalogue;
        
        private void Start()
        {
            List<ItemData> items = _database.Cache();
            _catalogue.BuildPages(items);
        }
    }
}
