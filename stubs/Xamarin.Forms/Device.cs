// Stand-in for Xamarin.Forms (headless): Device, Command, animations, platform configuration, XAML attributes and Internals helpers.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
	public static partial class Device
	{
		public const string iOS = "iOS";
		public const string Android = "Android";

		/// <summary>The platform the headless run stands for.</summary>
		public static string RuntimePlatform { get; set; } = iOS;
		public static TargetIdiom Idiom { get; internal set; } = TargetIdiom.Phone;

		/// <summary>
		/// Queues the action on the headless dispatcher instead of on the platform main thread that
		/// Xamarin.Forms uses.
		/// </summary>
		public static void BeginInvokeOnMainThread(Action action) => HeadlessDispatcher.Post(action);

		[Obsolete("OnPlatform is obsolete as of version 2.3.4. Please use switch(RuntimePlatform) instead.")]
		public static void OnPlatform(Action iOS = null, Action Android = null, Action WinPhone = null, Action Default = null)
		{
			var action = RuntimePlatform == Device.iOS ? iOS : RuntimePlatform == Device.Android ? Android : null;
			(action ?? Default)?.Invoke();
		}

		/// <summary>
		/// Fixed sizes are returned for every platform and targetElementType is ignored, unlike
		/// Xamarin.Forms, which asks the platform services for a size that depends on the platform
		/// and the element type.
		/// </summary>
		public static double GetNamedSize(NamedSize size, Type targetElementType)
		{
			switch (size)
			{
				case NamedSize.Micro: return 12;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				default: return 17;
			}
		}
	}

	public sealed partial class Command : ICommand
	{
		readonly Action execute;

		public Command(Action execute) { this.execute = execute ?? throw new ArgumentNullException(nameof(execute)); }

		/// <summary>
		/// Handlers are discarded in this stub, unlike Xamarin.Forms' Command, which keeps them and
		/// raises the event from ChangeCanExecute.
		/// </summary>
		public event EventHandler CanExecuteChanged { add { } remove { } }
		public bool CanExecute(object parameter) => true;
		public void Execute(object parameter) => execute();
	}

	public static partial class ViewExtensions
	{
		/// <summary>Animations jump to their final value and complete at once (false: not cancelled).</summary>
		public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250)
		{
			view.Opacity = opacity;
			return Task.FromResult(false);
		}

		public static Task<bool> TranslateTo(this VisualElement view, double x, double y, uint length = 250)
		{
			view.TranslationX = x;
			view.TranslationY = y;
			return Task.FromResult(false);
		}
	}
}

namespace Xamarin.Forms.Xaml
{
	[Flags]
	public enum XamlCompilationOptions { Skip = 1 << 0, Compile = 1 << 1 }

	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
	public sealed partial class XamlCompilationAttribute : Attribute
	{
		public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
		public XamlCompilationOptions XamlCompilationOptions { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed partial class XamlFilePathAttribute : Attribute
	{
		public XamlFilePathAttribute(string filePath = "") { }
	}
}

namespace Xamarin.Forms.Internals
{
	public static partial class EnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
		{
			foreach (T item in enumeration)
				action(item);
		}
	}
}

namespace Xamarin.Forms.PlatformConfiguration
{
	public sealed partial class iOS : IConfigPlatform { }
	public sealed partial class Android : IConfigPlatform { }
}

namespace Xamarin.Forms
{
	public partial interface IConfigPlatform { }

	public partial interface IPlatformElementConfiguration<out TPlatform, out TElement> where TPlatform : IConfigPlatform where TElement : Element
	{
		TElement Element { get; }
	}

	public partial interface IElementConfiguration<out TElement> where TElement : Element
	{
		IPlatformElementConfiguration<T, TElement> On<T>() where T : IConfigPlatform;
	}

	sealed class PlatformElementConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
		where TPlatform : IConfigPlatform where TElement : Element
	{
		public PlatformElementConfiguration(TElement element) { Element = element; }
		public TElement Element { get; }
	}

	public partial class Page : IElementConfiguration<Page>
	{
		public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform => new PlatformElementConfiguration<T, Page>(this);
	}
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
	using FormsElement = Xamarin.Forms.Page;

	public static partial class Page
	{
		public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.CreateAttached("UseSafeArea", typeof(bool), typeof(Page), false);
		public static readonly BindableProperty SafeAreaInsetsProperty = BindableProperty.CreateAttached("SafeAreaInsets", typeof(Thickness), typeof(Page), default(Thickness));

		public static void SetUseSafeArea(BindableObject element, bool value) => element.SetValue(UseSafeAreaProperty, value);

		public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
		{
			SetUseSafeArea(config.Element, value);
			return config;
		}

		public static Thickness SafeAreaInsets(this IPlatformElementConfiguration<iOS, FormsElement> config) => (Thickness)config.Element.GetValue(SafeAreaInsetsProperty);
	}
}
