// Stand-in for Play Core (headless): the in-app review flow. A review sheet is written to the console; each ReviewInfo opens it once.
using System;
using Android.App;
using Android.Content;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	public interface IOnCompleteListener
	{
		void OnComplete(Task p0);
	}

	public class Task : Java.Lang.Object
	{
		readonly Java.Lang.Object result;
		readonly Exception exception;

		internal Task(Java.Lang.Object result, Exception exception)
		{
			this.result = result;
			this.exception = exception;
		}

		public bool IsSuccessful => exception == null;

		public Java.Lang.Object GetResult(Java.Lang.Class exceptionType) => IsSuccessful ? result : throw exception;

		/// <summary>
		/// The listener is called at once, on the calling thread, before this returns. Play Core's
		/// task calls it later, on the main thread.
		/// </summary>
		public Task AddOnCompleteListener(IOnCompleteListener listener)
		{
			listener.OnComplete(this);
			return this;
		}
	}
}

namespace Xamarin.Google.Android.Play.Core.Review
{
	public sealed class ReviewInfo : Java.Lang.Object
	{
		internal bool Used { get; set; }
	}

	public interface IReviewManager
	{
		Task RequestReviewFlow();

		Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
	}

	public static class ReviewManagerFactory
	{
		public static IReviewManager Create(Context context) => new ReviewManager();

		class ReviewManager : IReviewManager
		{
			public Task RequestReviewFlow() => new Task(new ReviewInfo(), null);

			public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
			{
				if (reviewInfo == null)
					throw new ArgumentNullException(nameof(reviewInfo));
				if (!reviewInfo.Used)
					Console.WriteLine("(in-app review sheet)");
				reviewInfo.Used = true;
				return new Task(null, null);
			}
		}
	}
}
