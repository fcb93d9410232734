using System.Linq;

using UnityEngine;

/// <summary>
/// Switches screens: the scene's controllers stop input and save, the transition canvas covers the
/// screen, and when its animation ends (SimpleCanvasTransition.OnFinished) the controllers free the
/// scene and the next one loads. There is one in each scene that switches; it is not kept across
/// loads.
/// </summary>
public class TransitionController : MonoBehaviour
{
    static TransitionController instance;

    public static TransitionController Instance { get { return instance; } }

    /// <summary>
    /// A CanvasLogoTransition that also has a SimpleCanvasTransition.
    /// </summary>
    public GameObject transitionCanvas;

    Scenes nextScene;

    void Awake()
    {
        instance = this;
    }

    public void SwitchScene(Scenes _scene)
    {
        nextScene = _scene;

        foreach (ISceneControllerDisableable _controller in FindSceneControllers<ISceneControllerDisableable>())
        {
            _controller.DisableSceneControl();
        }
        foreach (ISceneControllerSaveable _controller in FindSceneControllers<ISceneControllerSaveable>())
        {
            _controller.SaveSceneData();
        }

        GameObject _canvas = Instantiate(transitionCanvas, Vector3.zero, Quaternion.identity);
        _canvas.GetComponent<CanvasLogoTransition>().FadeIn(false);
    }

    public void OnTransitionFinished()
    {
        foreach (ISceneControllerDestroyable _controller in FindSceneControllers<ISceneControllerDestroyable>())
        {
            _controller.DestroyScene();
        }

        SceneLoader.LoadScene(nextScene);
    }

    T[] FindSceneControllers<T>()
    {
        return FindObjectsOfType<MonoBehaviour>().OfType<T>().ToArray();
    }
}
