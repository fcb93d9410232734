/// <summary>
/// A scene controller that saves its scene's data when a transition starts.
/// </summary>
public interface ISceneControllerSaveable
{
    void SaveSceneData();
}
