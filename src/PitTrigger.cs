/*
 * Kills the playable character when an object named "Character" enters this trigger, but only on
 * the first entry, and only if the character is active and the hero is alive.
 */
using UnityEngine;
using CylaLin;

public class PitTrigger : MonoBehaviour
{
    private bool isActivated;

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name == "Character")
        {
            this.Activate();
        }
    }

    private void Activate()
    {
        if (isActivated)
        {
            return;
        }

        // Set before the alive check, so the pit stays spent even if the character was not alive
        // on that first entry.
        isActivated = true;
        this.OnActivated();
    }

    private void OnActivated()
    {
        if (this.IsPlayerAlive())
        {
            Debug.Log("TRIGGERED");
            this.KillCharacter();
        }
    }

    private bool IsPlayerAlive()
    {
        if (AbstractPlayableCharacter.instance.IsCharacterActive && GameplayData.instance.isHeroAlive == true)
        {
            return true;
        }

        return false;
    }

    private void KillCharacter()
    {
        Handles.instance.OnPlayerFallIntoPit();
    }
}
