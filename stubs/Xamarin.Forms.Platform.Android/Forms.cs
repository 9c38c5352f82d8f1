// Stand-in for Xamarin.Forms.Platform.Android (headless): Forms.Init, renderer registration and the activity that loads the Forms application.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static Context Context { get; private set; }

		public static void Init(Context activity, Bundle bundle) => Context = activity;
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute(Type handler, Type target)
		{
			Handler = handler;
			Target = target;
		}

		public Type Handler { get; }
		public Type Target { get; }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : Activity
	{
		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		public Application Application { get; private set; }

		protected void LoadApplication(Application application)
		{
			if (Forms.Context == null)
				throw new InvalidOperationException("You MUST call Xamarin.Forms.Forms.Init(); prior to using it.");
			Application = application ?? throw new ArgumentNullException(nameof(application));
		}
	}
}
