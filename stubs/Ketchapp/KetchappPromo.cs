// Stand-in for the promo SDK: the result types its callbacks carry, and the controls through which
// the host (or a test) gives its answers to the KetchappCallbackBehaviours present, as the SDK
// would: the consent answer, a promotion loaded, failing to load or closed.
using UnityEngine;

namespace Ketchapp
{
    public static class KetchappPromo
    {
        #region Host and test controls

        public static void AnswerGDPR(bool accepted)
        {
            foreach (KetchappCallbackBehaviour behaviour in Object.FindObjectsOfType<KetchappCallbackBehaviour>())
                behaviour.OnGDPRResult(new OnGDPRResultArgs(accepted));
        }

        /// <summary>"loaded", "failed" (a load error) or "closed".</summary>
        public static void AnswerPromotion(string result)
        {
            foreach (KetchappCallbackBehaviour behaviour in Object.FindObjectsOfType<KetchappCallbackBehaviour>())
            {
                if (result == "closed") behaviour.OnPromotionClosed();
                else behaviour.OnPromotionLoadResult(new OnPromotionResultArgs(result == "loaded"
                    ? OnPromotionResultArgs.PromotionResultEnum.LOAD_SUCCESS : OnPromotionResultArgs.PromotionResultEnum.LOAD_ERROR));
            }
        }

        #endregion

        public class OnGDPRResultArgs
        {
            public bool HasBeenAccepted { get; private set; }

            public OnGDPRResultArgs(bool hasBeenAccepted)
            {
                HasBeenAccepted = hasBeenAccepted;
            }
        }

        public class OnPromotionResultArgs
        {
            public enum PromotionResultEnum
            {
                LOAD_ERROR = 0,
                LOAD_SUCCESS = 1
            }

            public PromotionResultEnum PromotionResult { get; private set; }

            public OnPromotionResultArgs(PromotionResultEnum promotionResult)
            {
                PromotionResult = promotionResult;
            }
        }
    }
}
