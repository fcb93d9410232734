/*
 * Per-item data the store reads for purchased state and price.
 */
namespace ItemsStore
{
    public abstract class ItemData
    {
        public abstract bool IsPurchased();
        public abstract int GetPrice();
    }
}
