/*
 * A persistent bootstrap object. The first instance sets the state to First, seeds an endless-mode
 * level summary and spawns the Facebook, ads, services and billing managers through Modules.
 * Copies that arrive with reloaded scenes clear firstLoad on the surviving instance and then
 * destroy themselves.
 */
using UnityEngine;
using CylaLin;

public class MonoInitializator : MonoBehaviour {

    public static MonoInitializator instance;
    /// <summary>The start's endless summary, which the adventure's Play replaces.</summary>
    public static LevelSummary startSummary;

    public bool firstLoad = true;
    public MonoEnumState statement;

    private void Awake()
    {
        Singleton();
    }

    private void Singleton()
    {
        if (instance == null)
        {
            instance = this;
            instance.statement = MonoEnumState.First;
            DontDestroyOnLoad(gameObject);
            // Needs Modules.instance to be set already, so Modules must wake before this object.
            OnMono();
        }
        else
        {
            if(instance.firstLoad)
            {
                // As a result, firstLoad stays true only until a scene containing another copy
                // loads.
                instance.firstLoad = false;
            }
            
            DestroyImmediate(gameObject);
        }      
    }

    private void OnMono()
    {
        CreateLevelSummaryMessage();

        Modules.instance.InstantiateFacebook();
        Modules.instance.InstantiateAdsManager();
        Modules.instance.InstantiateServicesManager();
        Modules.instance.InstantiateBillingManager();       
    }

    private void CreateLevelSummaryMessage()
    {
        // The first level of the endless sequence is stored in startSummary and also used to
        // generate the level summary message.
        LevelSummary level = LevelsSequence.GetEndlessLevelsSequence()[0];
        GameModeMessage.Create(GameMode.Endless);
        LevelSummaryMessage.GenerateLevelSummaryMessage(startSummary = level);        
    }
}
