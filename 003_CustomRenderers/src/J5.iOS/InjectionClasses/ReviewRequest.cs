/*
 * Asks StoreKit for the system rating prompt, which iOS may choose not to show.
 */
using J5.InjectedInterfaces;
using StoreKit;

namespace J5.iOS.InjectionClasses
{
    public class ReviewRequest : IReviewRequest
    {
        public void RequestReview()
        {
            SKStoreReviewController.RequestReview();
        }
    }
}
