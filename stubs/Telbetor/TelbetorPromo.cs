// Stand-in for a promo SDK's consent side: whether the device is in a GDPR country is a setting
// of the host (a command) or a test; a request for the consent form is logged, and the answer
// comes from the host, as the promo SDK would give it (see Ketchapp.KetchappPromo.AnswerGDPR).
using UnityEngine;

namespace Telbetor
{
    public static class TelbetorPromo
    {
        static bool inGDPRCountry;

        public static bool IsInGDPRCountry()
        {
            return inGDPRCountry;
        }

        public static void ShowGDPR()
        {
            Debug.Log("Promo SDK: consent form shown");
        }

        #region Host and test controls

        public static void SetGDPRCountry(bool value)
        {
            inGDPRCountry = value;
        }

        #endregion
    }
}
