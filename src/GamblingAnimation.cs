/*
 * Shared controller for the gamble screen's UI and effects, reached by other scripts through its
 * static instance, for example by the present. It shows, hides or animates the play and back
 * buttons, the punch helper and the machine fade. It also emits present particles and spawns or
 * clears refunded coins. Awake registers only the first instance; a later one stays alive but is
 * not reachable through instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamblingAnimation : MonoBehaviour
{
    #region Properties
    public static GamblingAnimation instance;

    public Animation buttonPlayAnimation;
    public Animator uiAnimator;

    public GameObject buttonBack;

    public GameObject punchHelper;

    public ParticleSystem presentParticles;

    public Transform coinRespawnPoint;
    public GameObject refundedCoinPrefab;

    public List<GameObject> refundedCoins;
    #endregion

    #region In game
    void Awake()
    {
        Singleton();
    }

    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SpawnRefundedCoin()
    {
        Instantiate(refundedCoinPrefab, coinRespawnPoint.position, Quaternion.identity);
    }

    public void CleanAllCoins()
    {
        foreach (GameObject spawned in refundedCoins)
        {
            // Entries already destroyed compare equal to null in Unity, so they are skipped before
            // the list is cleared.
            if (spawned != null)
                Destroy(spawned);
        }

        refundedCoins.Clear();
    }

    public void BurstParticles()
    {
        // Emits 30 particles at once, independent of the system's own emission rate.
        presentParticles.Emit(30);
    }
    #endregion

    #region Buttons Animations
    public void ButtonPlayPopdown()
    {
        buttonPlayAnimation.Play("popdown");
    }

    public void ButtonPlayPopup()
    {
        // The object is activated first because an Animation on an inactive object does not play.
        buttonPlayAnimation.gameObject.SetActive(true);

        buttonPlayAnimation.Play("popup_long");
    }

    public void ButtonPlayHide()
    {
        buttonPlayAnimation.gameObject.SetActive(false);
    }

    public void ButtonBackHide()
    {
        buttonBack.SetActive(false);
    }

    public void ButtonBackShow()
    {
        buttonBack.SetActive(true);
    }
    #endregion

    #region Other UI
    public void ShowPunchHelper()
    {
        punchHelper.SetActive(true);
    }

    public void HidePunchHelper()
    {
        punchHelper.SetActive(false);
    }

    public void FadeMachineIn()
    {
        uiAnimator.SetTrigger("fadein");
    }

    public void FadeMachineOut()
    {
        uiAnimator.SetTrigger("fadeout");
    }
    #endregion
}
