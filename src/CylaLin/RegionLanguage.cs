namespace CylaLin
{
    /// <summary>
    /// The languages the game has texts and fonts for. Inspector fields keep the value as a number,
    /// so the order must not change.
    /// </summary>
    public enum RegionLanguage
    {
        English,
        Russian,
        French,
        Spain,
        German,
        EasyChinese,
        ChineseTraditional,
        Japanese,
        Korean,
        Portugeese
    }
}
