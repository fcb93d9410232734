using UnityEngine;

/// <summary>
/// Enables the Animator only after the second LateUpdate, then switches itself off.
/// </summary>
public class LateEnableComponent : MonoBehaviour
{
    private int t = 0;
    public Animator component;

    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        
    }

    /// <summary>
    /// LateUpdate is called after Update each frame
    /// </summary>
    void LateUpdate()
    {
        t++;
        // t reaches 2 on the second LateUpdate, so the animator starts one frame after this
        // component.
        if (t > 1)
        {
            component.enabled = true;
            enabled = false;
        }
    }
}
