/// <summary>
/// Two modes, with Endless = 0 and Passable = 1.
/// </summary>
public enum GameMode
{
    Endless,
    Passable
}
