// Stand-in for Xamarin.Forms.Platform.iOS (headless): renderer registration by [assembly: ExportRenderer], renderer creation, and the CoreGraphics conversions of Forms values.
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
		public static IVisualElementRenderer CreateRenderer(VisualElement element)
		{
			var renderers = new Dictionary<Type, Type>();
			var platform = typeof(Platform).Assembly;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a != platform))
			{
				foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>())
					renderers[export.HandlerType] = export.TargetType;
			}

			var type = element.GetType();
			while (!renderers.ContainsKey(type))
				type = type.BaseType;
			var renderer = (IVisualElementRenderer)Activator.CreateInstance(renderers[type]);
			renderer.SetElement(element);
			return renderer;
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
