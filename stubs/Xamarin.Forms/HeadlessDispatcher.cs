// Stand-in for Xamarin.Forms (headless): the single UI thread that Device.BeginInvokeOnMainThread queues to and that tests and the headless screen pump.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms
{
	/// <summary>
	/// The UI thread: Device.BeginInvokeOnMainThread queues work here; the thread that calls RunUntilIdle becomes the UI thread
	/// (a SynchronizationContext is installed on it, so `await` without ConfigureAwait(false) resumes there) and runs the queue
	/// until nothing was queued for `quietMs`. Layout passes run on it too.
	/// </summary>
	public static partial class HeadlessDispatcher
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static readonly HashSet<VisualElement> dirty = new HashSet<VisualElement>();
		static Thread uiThread;

		/// <summary>The size a page shown as MainPage is laid out to (a phone).</summary>
		public static Size ScreenSize { get; set; } = new Size(390, 844);

		public static bool IsUiThread => Thread.CurrentThread == uiThread;

		/// <summary>Errors thrown by queued work; the pump reports them here instead of stopping.</summary>
		public static event EventHandler<Exception> UnhandledException;

		public static void Post(Action action) => queue.Add(action);

		/// <summary>Makes the calling thread the UI thread and installs its SynchronizationContext.</summary>
		public static void MakeCurrentThreadUiThread()
		{
			uiThread = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
		}

		/// <summary>Runs queued work on the calling thread until nothing has been queued for <paramref name="quietMs"/> milliseconds.</summary>
		public static void RunUntilIdle(int quietMs = 50)
		{
			if (!IsUiThread)
				MakeCurrentThreadUiThread();
			var quiet = Stopwatch.StartNew();
			while (true)
			{
				var left = quietMs - (int)quiet.ElapsedMilliseconds;
				if (!queue.TryTake(out var action, Math.Max(0, left)))
				{
					if (left <= 0)
						return;
					continue;
				}
				Run(action);
				quiet.Restart();
			}
		}

		/// <summary>Runs queued work on the calling thread as it comes, for <paramref name="ms"/> milliseconds.</summary>
		public static void RunFor(int ms)
		{
			if (!IsUiThread)
				MakeCurrentThreadUiThread();
			var clock = Stopwatch.StartNew();
			int left;
			while ((left = ms - (int)clock.ElapsedMilliseconds) > 0)
				if (queue.TryTake(out var action, left))
					Run(action);
		}

		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (UnhandledException == null)
					Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
				UnhandledException?.Invoke(null, e);
			}
		}

		/// <summary>Lays <paramref name="root"/> out again in its current bounds on the next pump (once, however often asked).</summary>
		internal static void ScheduleLayout(VisualElement root)
		{
			lock (dirty)
				if (!dirty.Add(root))
					return;
			Post(() =>
			{
				lock (dirty)
					dirty.Remove(root);
				root.Layout(root.Bounds);
			});
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
			public override void Send(SendOrPostCallback d, object state)
			{
				if (IsUiThread)
					d(state);
				else
				{
					using (var done = new ManualResetEventSlim())
					{
						queue.Add(() => { try { d(state); } finally { done.Set(); } });
						done.Wait();
					}
				}
			}
			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
