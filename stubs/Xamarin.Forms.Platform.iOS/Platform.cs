// Stand-in for Xamarin.Forms.Platform.iOS (headless): renderer registration by [assembly: ExportRenderer], renderer creation for the elements of the shown application, and the CoreGraphics conversions of Forms values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.View), typeof(ViewRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(ButtonRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Label), typeof(LabelRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Image), typeof(ImageRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ListView), typeof(ListViewRenderer))]

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute(Type handler, Type target)
		{
			HandlerType = handler;
			TargetType = target;
		}

		internal Type HandlerType { get; }
		internal Type TargetType { get; }
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	public static class Platform
	{
		static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

		static Dictionary<Type, Type> renderers;

		public static IVisualElementRenderer CreateRenderer(VisualElement element)
		{
			var renderer = (IVisualElementRenderer)Activator.CreateInstance(RendererType(element.GetType()));
			renderer.SetElement(element);
			return renderer;
		}

		public static IVisualElementRenderer GetRenderer(VisualElement element) => (IVisualElementRenderer)element.GetValue(RendererProperty);

		// The renderer exported for the type, else for its nearest registered base type (null for a page).
		static Type RendererType(Type type)
		{
			if (renderers == null)
			{
				renderers = new Dictionary<Type, Type>();
				var platform = typeof(Platform).Assembly;
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a != platform))
				{
					foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>())
						renderers[export.HandlerType] = export.TargetType;
				}
			}

			while (type != null && !renderers.ContainsKey(type))
				type = type.BaseType;
			return type == null ? null : renderers[type];
		}

		// Shows an element put on the application's pages: makes its renderer and adds the native view to that of its nearest rendered ancestor.
		internal static void Show(VisualElement element)
		{
			if (RendererType(element.GetType()) == null)
				return;
			var renderer = CreateRenderer(element);
			element.SetValue(RendererProperty, renderer);
			for (var parent = element.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is VisualElement visual && GetRenderer(visual) is IVisualElementRenderer parentRenderer)
				{
					parentRenderer.NativeView.AddSubview(renderer.NativeView);
					return;
				}
			}
		}
	}

	public static class ColorExtensions
	{
		public static CGColor ToCGColor(this Color color) => new CGColor((nfloat)color.R, (nfloat)color.G, (nfloat)color.B, (nfloat)color.A);
	}

	public static class RectangleExtensions
	{
		public static Rectangle ToRectangle(this CGRect rect) => new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
	}
}
