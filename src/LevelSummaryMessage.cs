/*
 * Carries one LevelSummary across scene loads on a persistent object that other scripts read
 * through the static instance.
 */
using UnityEngine;

public class LevelSummaryMessage : MonoBehaviour
{
    public static LevelSummaryMessage instance;

    public LevelSummary summary;
    
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public void DeleteInstance()
    {
        // After this the destroyed instance compares equal to null, so the next generated message
        // can claim the slot.
        DestroyImmediate(gameObject);
    }

    public static void GenerateLevelSummaryMessage(LevelSummary _summary)
    {
        NotifyMonetizationMetrics();

        // AddComponent runs Awake at once. With no instance the new object becomes it; otherwise
        // the new object is destroyed and the existing instance receives the summary below.
        new GameObject("Level Summary Message").AddComponent<LevelSummaryMessage>();
        instance.summary = _summary;
    }

    static void NotifyMonetizationMetrics()
    {
        if (MonetizationMetrics.instance != null)
        {
            MonetizationMetrics.instance.OnChangeLevel();
        }
    }
}
