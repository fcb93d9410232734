/// <summary>
/// How many of a passable level's coins were collected: all (Best), some (Regular) or none (Bad).
/// </summary>
public enum PassableLevelResult
{
    Bad,
    Regular,
    Best
}
