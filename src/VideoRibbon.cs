/*
 * Shows the rewarded-video button: Awake registers the shared instance and hides the button, and
 * Start reveals it 0.2 seconds later. Pressing it hides the buttons and starts a rewarded video
 * through AdsManager, unless a navigation popup is open.
 */
using UnityEngine;
using System.Collections;

/***********************************
 * View for the video ribbon button
***********************************/

public class VideoRibbon : MonoBehaviour
{
    public static VideoRibbon instance;

    //UI objects
    public GameObject          videoButtonObject;

    public GameObject          buttonsManagerObject;

    public void OnVideoButton()
    {
        if (IsNavigationPopupActive() == false)
        {
            DisableControl();
            ShowVideo();
        }
    }

    /// <summary>
    /// Any existing NavigationPopup instance counts as active, whatever its state.
    /// </summary>
    bool IsNavigationPopupActive()
    {
        if (NavigationPopup.instance != null)
        {
            return true;
        }
        return false;
    }

    public void DestroyRibbon()
    {
        Destroy(gameObject);
    }

    void ShowVideo()
    {
        AdsManager.instance.ShowRewardedVideo();
    }

    void DisableControl()
    {
        //hide button(s) to prevent accidental input
        buttonsManagerObject.SetActive(false);
    }

    #region SINGLETON_SCENE_DIRECTING

    void Awake()
    {
        Singleton();
        HideButtons();
    }

    /// <summary>
    /// Keeps the first instance; a later duplicate destroys its whole GameObject immediately, so
    /// only one ribbon is reachable through instance.
    /// </summary>
    void Singleton()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            //Destroy duplicate if we encounter it
            DestroyImmediate(gameObject);
        }
    }
    #endregion

    private void HideButtons()
    {
        videoButtonObject.SetActive(false);
    }

    private void ShowButtons()
    {
        videoButtonObject.SetActive(true);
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
