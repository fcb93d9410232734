using UnityEngine;

/// <summary>
/// The scene camera's moves. When play starts from the title, a camera set as animated moves from
/// the title view to the gameplay view.
/// </summary>
public class CameraProcedures : MonoBehaviour
{
    public static CameraProcedures instance;

    public bool isAnimated;
    public CameraTwoKeyAnimator titleToGameplay;

    void Awake()
    {
        instance = this;
    }

    public bool IsAnimated()
    {
        return isAnimated;
    }

    public void Animate()
    {
        titleToGameplay.Animate();
    }
}
