/*
 * Wraps a CharactersStoreKit as store item data, recording its purchased state and its
 * rarity-based price at the moment AssignData runs.
 */
using ItemsStore;

namespace ItemsStore.Chickens
{

    public class ChickenItemData : ItemData
    {
        private CharactersStoreKit _data;
        private bool _isPurchased;
        private int _price;
        
        /// <summary>
        /// These values are captured once. A later purchase of the kit does not change IsPurchased
        /// until AssignData is called again.
        /// </summary>
        public void AssignData(CharactersStoreKit data)
        {
            _data = data;
            _isPurchased = data.IsPurchased();
            _price = Characters.Prices.Get(data.characterRarity);
        }

        public CharactersStoreKit GetChickenData()
        {
            return _data;
        }

        public override bool IsPurchased()
        {
            return _isPurchased;
        }

        public override int GetPrice()
        {
            return _price;
        }
    }
}
