using J5.InjectedInterfaces;

namespace J5.iOS.InjectionClasses
{
    public class ReviewRequest : IReviewRequest
    {
    }
}
