// Stand-in for the promo SDK: the base of behaviours that receive its callbacks.
// The callbacks do nothing unless overridden.
using UnityEngine;

namespace Ketchapp
{
    public class KetchappCallbackBehaviour : MonoBehaviour
    {
        public virtual void OnGDPRResult(KetchappPromo.OnGDPRResultArgs args)
        {
        }

        public virtual void OnPromotionLoadResult(KetchappPromo.OnPromotionResultArgs args)
        {
        }

        public virtual void OnPromotionClosed()
        {
        }
    }
}
