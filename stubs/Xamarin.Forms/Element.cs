// Stand-in for Xamarin.Forms (headless): elements, name scopes, navigable and visual elements, views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public abstract partial class Element : BindableObject
	{
		Element parent;

		public Element Parent
		{
			get => parent;
			set
			{
				if (parent == value)
					return;
				parent = value;
				OnParentSet();
				OnPropertyChanged();
			}
		}

		public string StyleId { get; set; }

		internal override BindableObject LogicalParent => Parent;

		/// <summary>Children in the logical tree (content, layout children, cells, definitions, spans).</summary>
		internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

		internal override IEnumerable<BindableObject> ContextChildren => LogicalChildren;

		protected virtual void OnParentSet()
		{
			if (parent != null)
				SetInheritedBindingContext(this, parent.BindingContext);
			else
				ReapplyRelativeBindings();
			ApplyImplicitStyles();
		}

		internal virtual void ApplyImplicitStyles()
		{
			foreach (var child in LogicalChildren.ToList())
				child.ApplyImplicitStyles();
		}

		/// <summary>Takes a child into the logical tree.</summary>
		internal void Adopt(Element child)
		{
			if (child != null)
				child.Parent = this;
		}

		internal void Swap(Element oldChild, Element newChild)
		{
			Release(oldChild);
			Adopt(newChild);
			(this as VisualElement)?.InvalidateLayout();
		}

		internal void Release(Element child)
		{
			if (child != null && child.Parent == this)
				child.Parent = null;
		}

		public object FindByName(string name)
		{
			for (Element e = this; e != null; e = e.Parent)
				if (NameScope.GetNameScope(e) is INameScope scope)
					return scope.FindByName(name);
			return null;
		}

		/// <summary>Looks a resource up in this element's and its ancestors' Resources, then in the application's.</summary>
		internal bool TryGetResource(string key, out object value)
		{
			for (Element e = this; e != null; e = e.Parent)
			{
				var resources = e is VisualElement v ? v.ResourcesIfAny : e is Application a ? a.ResourcesIfAny : null;
				if (resources != null && resources.TryGetValue(key, out value))
					return true;
			}
			value = null;
			return Application.Current?.ResourcesIfAny?.TryGetValue(key, out value) == true;
		}
	}

	public static partial class NameScopeExtensions
	{
		public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ContentPropertyAttribute : Attribute
	{
		public ContentPropertyAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	public partial class NavigableElement : Element
	{
		NavigationProxy navigation;

		public INavigation Navigation => navigation ?? (navigation = new NavigationProxy(this));

		internal NavigationProxy NavigationProxy => (NavigationProxy)Navigation;
	}

	/// <summary>Every element's Navigation: forwards to the NavigationPage that holds the element's page.</summary>
	internal sealed class NavigationProxy : INavigation
	{
		readonly NavigableElement owner;
		internal INavigation Inner;

		public NavigationProxy(NavigableElement owner) { this.owner = owner; }

		INavigation Target
		{
			get
			{
				for (Element e = owner; e != null; e = e.Parent)
					if (e is NavigableElement n && n.NavigationProxy.Inner != null)
						return n.NavigationProxy.Inner;
				throw new InvalidOperationException("PushAsync is not supported globally, please use a NavigationPage.");
			}
		}

		public IReadOnlyList<Page> NavigationStack
		{
			get
			{
				try { return Target.NavigationStack; }
				catch (InvalidOperationException) { return new List<Page>(); }
			}
		}

		public Task PushAsync(Page page) => Target.PushAsync(page);
		public Task PushAsync(Page page, bool animated) => Target.PushAsync(page, animated);
		public Task<Page> PopAsync() => Target.PopAsync();
		public Task<Page> PopAsync(bool animated) => Target.PopAsync(animated);
	}

	public partial class VisualElement : NavigableElement
	{
		public static readonly BindableProperty XProperty = BindableProperty.Create(nameof(X), typeof(double), typeof(VisualElement), 0d);
		public static readonly BindableProperty YProperty = BindableProperty.Create(nameof(Y), typeof(double), typeof(VisualElement), 0d);
		public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(double), typeof(VisualElement), -1d);
		public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(double), typeof(VisualElement), -1d);
		public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d, propertyChanged: Invalidate);
		public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d, propertyChanged: Invalidate);
		public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true, propertyChanged: Invalidate);
		public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
		public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
		public static readonly BindableProperty InputTransparentProperty = BindableProperty.Create(nameof(InputTransparent), typeof(bool), typeof(VisualElement), false);
		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
		public static readonly BindableProperty TranslationXProperty = BindableProperty.Create(nameof(TranslationX), typeof(double), typeof(VisualElement), 0d);
		public static readonly BindableProperty TranslationYProperty = BindableProperty.Create(nameof(TranslationY), typeof(double), typeof(VisualElement), 0d);
		public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(VisualElement), null,
			propertyChanged: (b, o, n) => ((VisualElement)b).ApplyStyle());

		public double X => (double)GetValue(XProperty);
		public double Y => (double)GetValue(YProperty);
		public double Width => (double)GetValue(WidthProperty);
		public double Height => (double)GetValue(HeightProperty);
		public Rectangle Bounds => new Rectangle(X, Y, Width, Height);
		public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
		public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
		public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
		public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
		public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
		public bool InputTransparent { get => (bool)GetValue(InputTransparentProperty); set => SetValue(InputTransparentProperty, value); }
		public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
		public double TranslationX { get => (double)GetValue(TranslationXProperty); set => SetValue(TranslationXProperty, value); }
		public double TranslationY { get => (double)GetValue(TranslationYProperty); set => SetValue(TranslationYProperty, value); }
		public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }

		ResourceDictionary resources;
		internal ResourceDictionary ResourcesIfAny => resources;

		public ResourceDictionary Resources
		{
			get => resources ?? (Resources = new ResourceDictionary());
			set
			{
				resources = value;
				resources.Changed += (s, e) => ApplyImplicitStyles();
				ApplyImplicitStyles();
			}
		}

		public event EventHandler SizeChanged;
		public event EventHandler<FocusEventArgs> Focused;

		/// <summary>Gives this element the keyboard focus (raises Focused).</summary>
		public bool Focus()
		{
			// Focus is granted here whenever the element is enabled and visible, with no renderer
			// consulted. Xamarin.Forms instead raises a focus request for the platform renderer
			// and returns that renderer's answer.
			if (!IsEnabled || !IsVisible)
				return false;
			Focused?.Invoke(this, new FocusEventArgs());
			return true;
		}

		Style appliedStyle;

		internal override void ApplyImplicitStyles()
		{
			ApplyStyle();
			base.ApplyImplicitStyles();
		}

		/// <summary>Applies the explicit Style, else the implicit one keyed by this exact type up the tree and in the application.</summary>
		void ApplyStyle()
		{
			var style = Style;
			if (style == null && TryGetResource(GetType().FullName, out var found))
				style = found as Style;
			if (style == appliedStyle)
				return;
			appliedStyle?.Unapply(this);
			appliedStyle = style;
			style?.Apply(this);
		}

		bool rendered;

		/// <summary>Arranges this element at <paramref name="bounds"/> (relative to its parent) and lays out its children; on a shown page its renderer is made first.</summary>
		public void Layout(Rectangle bounds)
		{
			if (!rendered && ShownBy()?.CreateRenderer is Action<VisualElement> createRenderer)
			{
				rendered = true;
				createRenderer(this);
			}
			var sizeChanged = bounds.Width != Width || bounds.Height != Height;
			SetValue(XProperty, bounds.X);
			SetValue(YProperty, bounds.Y);
			SetValue(WidthProperty, bounds.Width);
			SetValue(HeightProperty, bounds.Height);
			if (sizeChanged)
			{
				OnSizeAllocated(bounds.Width, bounds.Height);
				SizeChanged?.Invoke(this, EventArgs.Empty);
			}
			else
				LayoutChildren();
		}

		protected virtual void OnSizeAllocated(double width, double height) => LayoutChildren();

		Application ShownBy()
		{
			Element e = this;
			while (e.Parent != null)
				e = e.Parent;
			return e as Application;
		}

		/// <summary>Arranges the children inside the current bounds.</summary>
		internal virtual void LayoutChildren() { }

		/// <summary>Size this element wants within the constraints (infinity = unconstrained), honouring Width/HeightRequest.</summary>
		internal Size Desired(double widthConstraint, double heightConstraint)
		{
			if (!IsVisible)
				return new Size(0, 0);
			var wr = WidthRequest;
			var hr = HeightRequest;
			var natural = wr >= 0 && hr >= 0 ? new Size(wr, hr) : MeasureContent(wr >= 0 ? wr : widthConstraint, hr >= 0 ? hr : heightConstraint);
			return new Size(wr >= 0 ? wr : natural.Width, hr >= 0 ? hr : natural.Height);
		}

		/// <summary>The natural size of the content.</summary>
		internal virtual Size MeasureContent(double widthConstraint, double heightConstraint) => new Size(40, 40);

		/// <summary>Marks the layout dirty: the topmost laid-out element is laid out again on the next pump of the UI thread.</summary>
		internal void InvalidateLayout()
		{
			VisualElement root = this;
			for (var e = Parent; e != null; e = e.Parent)
				if (e is VisualElement v)
					root = v;
			if (root.Width >= 0)
				HeadlessDispatcher.ScheduleLayout(root);
		}

		internal static void Invalidate(BindableObject bindable, object oldValue, object newValue) => (bindable as VisualElement)?.InvalidateLayout();
	}

	public partial class View : VisualElement
	{
		public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness), propertyChanged: Invalidate);
		public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill, propertyChanged: Invalidate);
		public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill, propertyChanged: Invalidate);

		public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
		public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
		public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }

		/// <summary>Places this view in a region by its margin and layout options.</summary>
		internal void Place(Rectangle region)
		{
			var m = Margin;
			var w = Math.Max(0, region.Width - m.HorizontalThickness);
			var h = Math.Max(0, region.Height - m.VerticalThickness);
			var hAlign = HorizontalOptions.Alignment;
			var vAlign = VerticalOptions.Alignment;
			var desired = hAlign == LayoutAlignment.Fill && vAlign == LayoutAlignment.Fill ? new Size(w, h) : Desired(w, h);
			var cw = hAlign == LayoutAlignment.Fill ? w : Math.Min(w, desired.Width);
			var ch = vAlign == LayoutAlignment.Fill ? h : Math.Min(h, desired.Height);
			var x = region.X + m.Left + Offset(hAlign, w - cw);
			var y = region.Y + m.Top + Offset(vAlign, h - ch);
			Layout(new Rectangle(x, y, cw, ch));
		}

		static double Offset(LayoutAlignment a, double free) => a == LayoutAlignment.Center ? free / 2 : a == LayoutAlignment.End ? free : 0;

		/// <summary>Desired size including the margin.</summary>
		internal Size DesiredWithMargin(double widthConstraint, double heightConstraint)
		{
			if (!IsVisible)
				return new Size(0, 0);
			var m = Margin;
			var s = Desired(Math.Max(0, widthConstraint - m.HorizontalThickness), Math.Max(0, heightConstraint - m.VerticalThickness));
			return new Size(s.Width + m.HorizontalThickness, s.Height + m.VerticalThickness);
		}
	}
}
