/*
 * Forwards a review request to the activity's ShowRateMe.
 */
using J5.InjectedInterfaces;

namespace J5.Droid.InjectionClasses
{
    public class ReviewRequest : IReviewRequest
    {
        MainActivity activity;

        public ReviewRequest(MainActivity activity)
        {
            this.activity = activity;
        }

        public void RequestReview()
        {
            activity.ShowRateMe();
        }
    }
}
