/// <summary>
/// A parameterless delegate type with no return value.
/// </summary>
public delegate void CharacterStoreItemInterfaceDelegate();
