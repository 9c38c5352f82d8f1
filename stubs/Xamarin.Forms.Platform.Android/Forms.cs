// Stand-in for Xamarin.Forms.Platform.Android (headless): Forms.Init, renderer registration and the activity that loads the Forms application and shows it through the renderers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

		Dictionary<Type, Type> renderers;

		protected void LoadApplication(Application application)
		{
			if (Forms.Context == null)
				throw new InvalidOperationException("You MUST call Xamarin.Forms.Forms.Init(); prior to using it.");
			Application = application ?? throw new ArgumentNullException(nameof(application));
			renderers = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributes<ExportRendererAttribute>()).ToDictionary(o => o.Handler, o => o.Target);
			Application.Show(Show);
		}

		// Shows an element put on the application's pages: the renderer exported for its type or its nearest registered base type, made with this activity as its Context.
		void Show(VisualElement element)
		{
			var type = element.GetType();
			while (type != null && !renderers.ContainsKey(type))
				type = type.BaseType;
			if (type == null)
				return;
			var rendererType = renderers[type];
			var renderer = rendererType.GetConstructor(new[] { typeof(Context) }) != null ? Activator.CreateInstance(rendererType, this) : Activator.CreateInstance(rendererType);
			((IVisualElementRenderer)renderer).SetElement(element);
		}
	}
}
