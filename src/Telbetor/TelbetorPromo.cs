using UnityEngine;

namespace Telbetor
{
    /// <summary>
    /// Consent side of the Telbetor promotion SDK, which this build does not carry: no country is
    /// reported as a GDPR one, and a request for the consent form is only logged.
    /// </summary>
    public static class TelbetorPromo
    {
        public static bool IsInGDPRCountry()
        {
            return false;
        }

        public static void ShowGDPR()
        {
            Debug.Log("Telbetor: no GDPR form to show");
        }
    }
}
