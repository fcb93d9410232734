/// <summary>
/// How the gameplay scene is being entered; MonoInitializator keeps it across loads and the
/// scripts that build the scene read it.
/// </summary>
public enum MonoEnumState
{
    First,
    Next,
    NextAsNew,
    JumpToNew,
    Simple
}
