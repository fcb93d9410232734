/*
 * Singleton that picks how a round ends: scores below 5 get the lite debrief, and every other
 * score gets the default one.
 */
using UnityEngine;
using CylaLin.Advertisement;
using CylaLin.GameEvents;

public class RoundEnd : MonoBehaviour
{

    #region << Singleton >>
    public static RoundEnd instance;
    #endregion

    #region << Enumerators >>
    public enum End {
        DebriefLite,
        DebriefHighScore,
        DebriefDefault,
        Interstitial,
        Prize
    };
    #endregion

    void Awake()
    {
        // If several instances exist, the last one to wake becomes the instance.
        instance = this;
    }

    public End EndWith()
    {

        if (GameplayData.instance.GetScore() < 5)
            return End.DebriefLite;

        return End.DebriefDefault;

    }
}
