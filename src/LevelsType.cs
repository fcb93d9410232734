/// <summary>
/// Three level kinds: Arcade = 0, Hardcore = 1, Chicken = 2.
/// </summary>
public enum LevelsType
{
    Arcade,
    Hardcore,
    Chicken
}
