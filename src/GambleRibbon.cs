/*
 * Shows the gamble button shortly after the scene starts and, when it is pressed, leaves for the
 * gamble scene. Awake registers the first instance and hides the button, and Start reveals it
 * after 0.2 s. A press is ignored while a navigation popup exists. Otherwise it disables the
 * buttons manager, starts the scene switch and stops the gameplay ambient.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GambleRibbon : MonoBehaviour
{
    public static GambleRibbon instance;

    public GameObject gambleButtonObject;
    public GameObject buttonsManagerObject;

    public void OnGambleButton()
    {
        if(IsNavigationPopupActive() == false)
        {
            DisableControl();
            GoToGamble();

            StopGameplayAmbient();
        }
    }

    bool IsNavigationPopupActive()
    {
        // Any existing popup instance counts as active, whatever its visibility.
        if(NavigationPopup.instance != null)
            return true;

        return false;
    }

    void GoToGamble()
    {
        TransitionController.Instance.SwitchScene(Scenes.Gamble);
    }

    void DisableControl()
    {
        buttonsManagerObject.SetActive(false);
    }

    void StopGameplayAmbient()
    {
        AudioController.instance.StopGameplayAmbient();
    }

    void Awake()
    {
        Singleton();
        HideButtons();
    }

    void Singleton()
    {
        if(instance == null)
        {
            instance = this;
        }

        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

	void HideButtons()
    {
        gambleButtonObject.SetActive(false);
    }

    void ShowButtons()
    {
        gambleButtonObject.SetActive(true);
    }

    void Start()
    {
        StartCoroutine(Coroutine_ShowButton());
    }

    IEnumerator Coroutine_ShowButton()
    {
        yield return new WaitForSeconds(0.2f);
        ShowButtons();
        yield return null;
    }
}
