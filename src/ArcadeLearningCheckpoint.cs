/*
 * Raises a scene-assigned game event the first time a playable character enters this trigger while
 * the hero is alive. In the editor it also draws the box collider as a cube in the chosen color.
 */
using UnityEngine;
using CylaLin.GameEvents;

public class ArcadeLearningCheckpoint : MonoBehaviour
{
    public GameEvent eventOnTriggered;
    public Color color;
    bool isTriggered;

    void OnTriggerEnter(Collider other)
    {
        if (!isTriggered)
        {
            if (other.gameObject.GetComponent<PlayableCharacter>())
            {
                if (GameplayData.instance.isHeroAlive)
                {
                    // The flag is set before the event is raised, so any later entry is ignored.
                    // An entry while the hero is dead leaves the flag clear, so a later entry can
                    // still fire.
                    isTriggered = true;
                    OnTrigger();
                }
            }
        }
    }

    void OnTrigger()
    {
        eventOnTriggered.OnEvent();
    }

    void OnDrawGizmos()
    {
        var boxCollider = base.gameObject.GetComponent<BoxCollider>();
        // This matrix puts the gizmo in the object's local space, which lets it use the collider's
        // own center and size.
        var cubeTransform = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
        Gizmos.matrix = cubeTransform;
        Gizmos.color = color;
        Gizmos.DrawCube(boxCollider.center, boxCollider.size);
    }
}
