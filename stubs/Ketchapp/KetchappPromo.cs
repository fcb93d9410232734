// Stand-in for the Ketchapp promotion SDK: the result types its callbacks carry. The game
// requests no promotion, so only these argument types are needed; a test builds them to call
// a KetchappCallbackBehaviour's callbacks as the SDK would.
namespace Ketchapp
{
    public static class KetchappPromo
    {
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
