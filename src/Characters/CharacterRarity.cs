/*
 * Three rarity tiers: Regular = 0, Rare = 1, Epic = 2.
 */
namespace Characters
{
    public enum CharacterRarity
    {
        Regular,
        Rare,
        Epic
    }
}
