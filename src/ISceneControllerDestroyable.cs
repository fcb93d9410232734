/// <summary>
/// A scene controller that frees its scene when TransitionController leaves it.
/// </summary>
public interface ISceneControllerDestroyable
{
    void DestroyScene();
}
