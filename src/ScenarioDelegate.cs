/// <summary>
/// A delegate type that takes no parameters and returns nothing.
/// </summary>
public delegate void ScenarioDelegate();
