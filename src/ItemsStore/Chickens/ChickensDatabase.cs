/*
 * Builds one ChickenItemData for each character in Characters.Storage. Storage order becomes the
 * order of the catalogue.
 */
using System.Collections.Generic;

using ItemsStore;
using UnityEngine;

namespace ItemsStore.Chickens
{
    public class ChickensDatabase : Database
    {
        private List<ItemData> _items;
        public override List<ItemData> Cache()
        {        
            // The list is rebuilt on every call, so purchased state and prices are read again each
            // time.
            _items = new List<ItemData>();
            foreach (CharactersStoreKit data in Characters.Storage.Instance.characters)
            {
                ChickenItemData itemData = new ChickenItemData();
                itemData.AssignData(data);
                _items.Add(itemData);
            }
            return _items;
        }
    }
}
