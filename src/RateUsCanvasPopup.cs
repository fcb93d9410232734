/*
 * Shows a rate-the-app popup that reveals its icon, label, buttons and stars on timers, and closes
 * through the close button, the rate button or Escape. Opening moves the next ask two launches
 * ahead in the saved statistics, and rating sets IsAppRated. Every close goes through
 * DestroyPopup, which stops the reveals, sends OnRateAppClosed, runs the onDestroy callback and
 * destroys the object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class RateUsCanvasPopup : MonoBehaviour, IDestroyingDelegate
{
    public GameObject eventSystemObject;

    public GameObject animatedIconObject;
    public GameObject messageLabelObject;
    public GameObject rateButtonObject;
    public GameObject closeButtonObject;
    public GameObject[] stars;

    public Callback onDestroy { get; set; }

    public void OnCloseButton()
    {
        PlayButtonClickSound();
        DestroyPopup();
    }

    void DestroyPopup()
    {
        // Stops the reveal coroutines so none touches the popup's objects during teardown.
        StopAllCoroutines();
        NotifyEventManager();

        if (onDestroy != null)
        {
            onDestroy();
        }

        Destroy(this.gameObject);
    }
    
    void NotifyEventManager()
    {
        if (GameplayEvents.EventManager.Instance)
        {
            GameplayEvents.EventManager.Instance.OnEvent(GameplayEvents.EVENT_TYPE.OnRateAppClosed, this, null);
        }
    }

    public void OnRateButton()
    {
        PlayButtonClickSound();
        TurnOffRateUsNotifications();

        DestroyPopup();
    }
    
    void TurnOffRateUsNotifications ()
    {
        StatisticsSerializableData statistics = PlayerStatistics.GetData();

        if (statistics != null)
        {
            statistics.IsAppRated = true;
            PlayerStatistics.Save(statistics);
        }
    }

    void PlayButtonClickSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayUIButtonClick();
        }
    }


    void Awake()
    {
        HideAllObjects();
        ActivateEventSystem ();
    }

    void HideAllObjects()
    {
        HideStars();

        animatedIconObject.SetActive(false);
        messageLabelObject.SetActive(false);
        rateButtonObject.SetActive(false);
        closeButtonObject.SetActive(false);
    }

    void HideStars()
    {
        foreach (GameObject star in stars)
            star.SetActive(false);
    }

    void ActivateEventSystem()
    {
        // Turns on the popup's own event system only when none is current, so that two event
        // systems are never active at once.
        if (EventSystem.current == null)
            eventSystemObject.SetActive(true);
        else
            eventSystemObject.SetActive(false);
    }
    
    void Start()
    {
        PushOutNextRateAsk();
        PlayTransitionInSound();

        // Both reveals run in parallel. The icon appears at 0.3 seconds, the label at 0.5, the
        // rate button at 0.9 and the close button at 1.7, while stars begin at 0.7, one every 0.1
        // seconds.
        StartCoroutine(Coroutine_ShowObjects());
        StartCoroutine(Coroutine_ShowStars());
    }

    void PlayTransitionInSound()
    {
        if (AudioController.instance != null)
        {
            AudioController.instance.PlayTransitionWhoosh();
        }
    }

    void PlayTransitionOutSound()
    {
        AudioController.instance.PlayGameplayReplayWhoosh();
    }

    IEnumerator Coroutine_ShowObjects()
    {
        yield return new WaitForSeconds(0.3f);
        animatedIconObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);
        messageLabelObject.SetActive(true);

        yield return new WaitForSeconds(0.4f);
        rateButtonObject.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        closeButtonObject.SetActive(true);

        yield return null;
    }

    IEnumerator Coroutine_ShowStars ()
    {
        yield return new WaitForSeconds(0.7f);

        foreach (GameObject star in stars)
        {
            star.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }
    
    void PushOutNextRateAsk()
    {
        StatisticsSerializableData statistics = PlayerStatistics.GetData();
        if (statistics != null)
        {
            // With 5 launches counted, the next ask is set for launch 7.
            statistics.RateAppShownAt = statistics.GetAmountOfLaunches() + 2;
            PlayerStatistics.Save(statistics);
        }
    }

    void Update()
    {
        PauseByEscape();
    }

    void PauseByEscape ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            OnCloseButton();
    }
}
