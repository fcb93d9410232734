/*
 * Three event identifiers, from OnInterstitialClosed = 0 to OnRateAppClosed = 2.
 */
namespace GameplayEvents
{
    public enum EVENT_TYPE
    {
        OnInterstitialClosed,
        OnHighscoreDebriefShown,
        OnRateAppClosed
    }
}
