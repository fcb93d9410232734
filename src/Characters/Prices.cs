namespace Characters
{
    /// <summary>
    /// A character's coin price depends only on its rarity.
    /// </summary>
    public static class Prices
    {
        public static int Get(CharacterRarity _rarity)
        {
            switch (_rarity)
            {
                case CharacterRarity.Rare:
                    return 500;
                case CharacterRarity.Epic:
                    return 800;
                default:
                    return 300;
            }
        }
    }
}
