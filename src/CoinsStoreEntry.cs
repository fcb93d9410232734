/// <summary>
/// The screen the coins store was opened from, so its back button returns there.
/// </summary>
public enum CoinsStoreEntry
{
    None,
    ArcadeLevelsStore,
    HardcoreLevelsStore,
    PassableLevelsStore,
    CharactersStore,
    Gamble
}
