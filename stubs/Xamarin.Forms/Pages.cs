// Stand-in for Xamarin.Forms (headless): pages, navigation and the application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
	public partial interface INavigation
	{
		IReadOnlyList<Page> NavigationStack { get; }
		Task PushAsync(Page page);
		Task PushAsync(Page page, bool animated);
		Task<Page> PopAsync();
		Task<Page> PopAsync(bool animated);
	}

	public partial class Page : VisualElement
	{
		public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page), null);
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Page), default(Thickness), propertyChanged: Invalidate);

		public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

		internal bool HasAppeared;

		protected virtual void OnAppearing() { }
		protected virtual bool OnBackButtonPressed() => false;

		/// <summary>Called by the platform when the page comes into view.</summary>
		public virtual void SendAppearing()
		{
			if (HasAppeared)
				return;
			HasAppeared = true;
			OnAppearing();
		}

		/// <summary>
		/// Only clears the appeared flag here; in Xamarin.Forms, Page.SendDisappearing also calls
		/// OnDisappearing and raises the Disappearing event.
		/// </summary>
		public virtual void SendDisappearing()
		{
			if (!HasAppeared)
				return;
			HasAppeared = false;
		}

		/// <summary>The hardware back button: true when the page handled it.</summary>
		public bool SendBackButtonPressed() => OnBackButtonPressed();

		internal Rectangle ContentRegion
		{
			get
			{
				var p = Padding;
				return new Rectangle(p.Left, p.Top, Math.Max(0, Width - p.HorizontalThickness), Math.Max(0, Height - p.VerticalThickness));
			}
		}
	}

	public partial class ContentPage : Page
	{
		public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage), null,
			propertyChanged: (b, o, n) => ((Element)b).Swap((Element)o, (Element)n));

		public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

		internal override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : new Element[] { Content };
		internal override void LayoutChildren() => Content?.Place(ContentRegion);
	}

	public partial class NavigationPage : Page, INavigation
	{
		public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
		public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);

		readonly List<Page> stack = new List<Page>();

		public NavigationPage() { NavigationProxy.Inner = this; }
		public NavigationPage(Page root) : this() { Push(root); }

		public Page CurrentPage { get { lock (stack) return stack.LastOrDefault(); } }
		public IReadOnlyList<Page> NavigationStack { get { lock (stack) return stack.ToList(); } }

		internal override IEnumerable<Element> LogicalChildren => NavigationStack;

		void Push(Page page)
		{
			lock (stack)
				stack.Add(page);
			Adopt(page);
			OnPropertyChanged(nameof(CurrentPage));
		}

		public Task PushAsync(Page page) => PushAsync(page, true);

		/// <summary>
		/// The animated argument is ignored in this stub, so the page is pushed at once; in
		/// Xamarin.Forms it selects whether the platform animates the transition.
		/// </summary>
		public Task PushAsync(Page page, bool animated) => OnUiThread(() =>
		{
			var previous = CurrentPage;
			Push(page);
			if (HasAppeared)
			{
				previous?.SendDisappearing();
				page.SendAppearing();
			}
			if (Width >= 0)
				page.Layout(new Rectangle(0, 0, Width, Height));
			return page;
		});

		public Task<Page> PopAsync() => PopAsync(true);

		/// <summary>
		/// The animated argument is ignored in this stub, so the page is popped at once; in
		/// Xamarin.Forms it selects whether the platform animates the transition.
		/// </summary>
		public Task<Page> PopAsync(bool animated) => OnUiThread(() =>
		{
			Page page;
			lock (stack)
			{
				if (stack.Count < 2)
					return null;
				page = stack[stack.Count - 1];
				stack.RemoveAt(stack.Count - 1);
			}
			OnPropertyChanged(nameof(CurrentPage));
			if (HasAppeared)
			{
				page.SendDisappearing();
				CurrentPage.SendAppearing();
			}
			Release(page);
			if (Width >= 0)
				CurrentPage.Layout(new Rectangle(0, 0, Width, Height));
			return page;
		});

		/// <summary>Navigation changes the visible tree, so it runs on the UI thread (queued when called from another thread).</summary>
		static Task<Page> OnUiThread(Func<Page> change)
		{
			if (HeadlessDispatcher.IsUiThread)
				return Task.FromResult(change());
			var done = new TaskCompletionSource<Page>(TaskCreationOptions.RunContinuationsAsynchronously);
			Device.BeginInvokeOnMainThread(() =>
			{
				try { done.SetResult(change()); }
				catch (Exception e) { done.SetException(e); }
			});
			return done.Task;
		}

		protected override bool OnBackButtonPressed()
		{
			if (CurrentPage?.SendBackButtonPressed() == true)
				return true;
			if (NavigationStack.Count > 1)
			{
				PopAsync();
				return true;
			}
			return base.OnBackButtonPressed();
		}

		public override void SendAppearing()
		{
			if (HasAppeared)
				return;
			base.SendAppearing();
			CurrentPage?.SendAppearing();
		}

		public override void SendDisappearing()
		{
			CurrentPage?.SendDisappearing();
			base.SendDisappearing();
		}

		internal override void LayoutChildren() => CurrentPage?.Layout(new Rectangle(0, 0, Width, Height));
	}

	public partial class Application : Element
	{
		static Application current;
		Page mainPage;
		ResourceDictionary resources;

		public Application() { current = this; }

		public static Application Current { get => current; set => current = value; }

		internal ResourceDictionary ResourcesIfAny => resources;

		/// <summary>Makes the renderer of an element put on the pages, once the head's Forms platform shows this application.</summary>
		internal Action<VisualElement> CreateRenderer { get; private set; }

		/// <summary>The head's Forms platform shows this application: the main page is sized to the screen, its elements getting their renderers.</summary>
		internal void Show(Action<VisualElement> createRenderer)
		{
			CreateRenderer = createRenderer;
			mainPage?.Layout(new Rectangle(0, 0, HeadlessDispatcher.ScreenSize.Width, HeadlessDispatcher.ScreenSize.Height));
		}

		public ResourceDictionary Resources
		{
			get => resources ?? (Resources = new ResourceDictionary());
			set
			{
				resources = value;
				resources.Changed += (s, e) => mainPage?.ApplyImplicitStyles();
				mainPage?.ApplyImplicitStyles();
			}
		}

		/// <summary>Setting it shows the page: it is sized to <see cref="HeadlessDispatcher.ScreenSize"/> (once the platform shows the application) and appears on the next pump.</summary>
		public Page MainPage
		{
			get => mainPage;
			set
			{
				var old = mainPage;
				mainPage = value;
				Swap(old, value);
				OnPropertyChanged();
				if (CreateRenderer != null)
					value?.Layout(new Rectangle(0, 0, HeadlessDispatcher.ScreenSize.Width, HeadlessDispatcher.ScreenSize.Height));
				Device.BeginInvokeOnMainThread(() =>
				{
					old?.SendDisappearing();
					if (value == null || mainPage != value)
						return;
					value.SendAppearing();
				});
			}
		}

		internal override IEnumerable<Element> LogicalChildren => mainPage == null ? base.LogicalChildren : new Element[] { mainPage };
	}
}
