/*
 * Platform service whose RequestReview App.RequestReviewOnce posts to the main thread.
 */
namespace J5.InjectedInterfaces
{
    public interface IReviewRequest
    {
        void RequestReview();
    }
}
