/*
 * Reacts to the promo SDK's callbacks. A consent result is written to the shared opt-in parameter
 * and announced through the opt-in or opt-out event, and the game scene is loaded when a promotion
 * fails to load or is closed.
 */
using UnityEngine;

using Ketchapp;
using UnityEngine.SceneManagement;
using CylaLin;
using CylaLin.GameEvents;

public class KetchappPromotionController : KetchappCallbackBehaviour 
{
    public string gameSceneName;

    public GameEvent onOptIn;
    public GameEvent onOptOut;
    public BoolParameter globalOptIn;

    public bool debug;

    #region Ketchapp Promo API

    public void RequestPromo()
    {
        // Goes straight to the game scene without requesting a promotion.
        LoadGameScene();
    }

    public override void OnGDPRResult(KetchappPromo.OnGDPRResultArgs args)
    {
        bool _optIn = args.HasBeenAccepted;

        globalOptIn.value = _optIn;

        if (_optIn)
            onOptIn.OnEvent();
        else
            onOptOut.OnEvent();
    }

    public override void OnPromotionLoadResult(KetchappPromo.OnPromotionResultArgs args)
    {
        if (args.PromotionResult == KetchappPromo.OnPromotionResultArgs.PromotionResultEnum.LOAD_ERROR)
            LoadGameScene();
    }

    public override void OnPromotionClosed()
    {
        LoadGameScene();
    }

    #endregion

    void LoadGameScene()
    {
        // With debug set no scene loads, so the current screen stays up.
        if(!debug)
            SceneManager.LoadScene(gameSceneName);
    }
}
