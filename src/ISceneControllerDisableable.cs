/// <summary>
/// A scene controller that stops the scene's input when a transition starts.
/// </summary>
public interface ISceneControllerDisableable
{
    void DisableSceneControl();
}
