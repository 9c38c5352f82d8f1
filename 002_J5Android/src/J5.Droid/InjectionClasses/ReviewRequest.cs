using J5.InjectedInterfaces;

namespace J5.Droid.InjectionClasses
{
    public class ReviewRequest : IReviewRequest
    {
        public ReviewRequest(MainActivity activity)
        {
        }
    }
}
