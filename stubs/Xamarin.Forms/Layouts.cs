// Stand-in for Xamarin.Forms (headless): layouts and their measure/arrange pass (Grid, StackLayout, AbsoluteLayout, ScrollView, ContentView, Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
	/// <summary>A child list that adopts its elements and re-lays the owner out.</summary>
	internal sealed class ElementList<T> : IList<T> where T : Element
	{
		readonly List<T> items = new List<T>();
		readonly Element owner;
		readonly Action changed;

		public ElementList(Element owner, Action changed) { this.owner = owner; this.changed = changed; }

		public T this[int index]
		{
			get { lock (items) return items[index]; }
			set { RemoveAt(index); Insert(index, value); }
		}
		public int Count { get { lock (items) return items.Count; } }
		public bool IsReadOnly => false;
		public void Add(T item) => Insert(Count, item);
		public void Insert(int index, T item)
		{
			lock (items)
				items.Insert(index, item);
			owner.Adopt(item);
			changed();
		}
		public bool Remove(T item)
		{
			bool removed;
			lock (items)
				removed = items.Remove(item);
			if (removed)
			{
				owner.Release(item);
				changed();
			}
			return removed;
		}
		public void RemoveAt(int index) => Remove(this[index]);
		public void Clear()
		{
			List<T> old;
			lock (items)
			{
				old = items.ToList();
				items.Clear();
			}
			foreach (var item in old)
				owner.Release(item);
			changed();
		}
		public bool Contains(T item) { lock (items) return items.Contains(item); }
		public int IndexOf(T item) { lock (items) return items.IndexOf(item); }
		public void CopyTo(T[] array, int arrayIndex) { lock (items) items.CopyTo(array, arrayIndex); }
		public List<T> Snapshot() { lock (items) return items.ToList(); }
		public IEnumerator<T> GetEnumerator() => Snapshot().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public abstract partial class Layout : View
	{
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness), propertyChanged: Invalidate);
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

		internal Rectangle ContentRegion
		{
			get
			{
				var p = Padding;
				return new Rectangle(p.Left, p.Top, Math.Max(0, Width - p.HorizontalThickness), Math.Max(0, Height - p.VerticalThickness));
			}
		}

		internal Size AddPadding(Size s) => new Size(s.Width + Padding.HorizontalThickness, s.Height + Padding.VerticalThickness);
		internal double InnerWidth(double constraint) => Math.Max(0, constraint - Padding.HorizontalThickness);
		internal double InnerHeight(double constraint) => Math.Max(0, constraint - Padding.VerticalThickness);
	}

	public abstract partial class Layout<T> : Layout where T : View
	{
		readonly ElementList<T> children;

		protected Layout() { children = new ElementList<T>(this, InvalidateLayout); }

		public IList<T> Children => children;

		internal override IEnumerable<Element> LogicalChildren => children.Snapshot();

		internal IEnumerable<T> VisibleChildren => children.Snapshot().Where(c => c.IsVisible);
	}

	public partial class ContentView : Layout
	{
		public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView), null,
			propertyChanged: (b, o, n) => ((Element)b).Swap((Element)o, (Element)n));

		public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

		internal override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : new Element[] { Content };
		internal override void LayoutChildren() => Content?.Place(ContentRegion);
		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
			=> AddPadding(Content?.DesiredWithMargin(InnerWidth(widthConstraint), InnerHeight(heightConstraint)) ?? new Size(0, 0));
	}

	public partial class Frame : ContentView
	{
		public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(Frame), true);
		public Frame() { Padding = new Thickness(20); }
		public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
	}

	public partial class ScrollView : Layout
	{
		public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ScrollView), null,
			propertyChanged: (b, o, n) => ((Element)b).Swap((Element)o, (Element)n));
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(ScrollOrientation), typeof(ScrollView), ScrollOrientation.Vertical, propertyChanged: Invalidate);
		/// <summary>
		/// Only stored, since nothing here reads it, whereas Xamarin.Forms passes it to the
		/// platform renderer to show or hide the bar.
		/// </summary>
		public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BindableProperty.Create(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), typeof(ScrollView), ScrollBarVisibility.Default);

		public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
		public ScrollOrientation Orientation { get => (ScrollOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
		public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }

		internal override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : new Element[] { Content };

		bool Horizontal => Orientation == ScrollOrientation.Horizontal || Orientation == ScrollOrientation.Both;
		bool Vertical => Orientation != ScrollOrientation.Horizontal;

		Size ContentSize(double width, double height)
			=> Content?.DesiredWithMargin(Horizontal ? double.PositiveInfinity : width, Vertical ? double.PositiveInfinity : height) ?? new Size(0, 0);

		internal override void LayoutChildren()
		{
			if (Content == null)
				return;
			var region = ContentRegion;
			var size = ContentSize(region.Width, region.Height);
			Content.Place(new Rectangle(region.X, region.Y, Horizontal ? Math.Max(region.Width, size.Width) : region.Width, Vertical ? Math.Max(region.Height, size.Height) : region.Height));
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var s = AddPadding(ContentSize(InnerWidth(widthConstraint), InnerHeight(heightConstraint)));
			return new Size(Math.Min(s.Width, widthConstraint), Math.Min(s.Height, heightConstraint));
		}
	}

	public partial class StackLayout : Layout<View>
	{
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical, propertyChanged: Invalidate);
		public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackLayout), 6d, propertyChanged: Invalidate);

		public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
		public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }

		bool Vertical => Orientation == StackOrientation.Vertical;

		internal override void LayoutChildren()
		{
			var region = ContentRegion;
			var children = VisibleChildren.ToList();
			var sizes = children.Select(c => Vertical ? c.DesiredWithMargin(region.Width, double.PositiveInfinity).Height
				: c.DesiredWithMargin(double.PositiveInfinity, region.Height).Width).ToList();
			var free = (Vertical ? region.Height : region.Width) - sizes.Sum() - Spacing * Math.Max(0, children.Count - 1);
			var expanders = children.Count(c => (Vertical ? c.VerticalOptions : c.HorizontalOptions).Expands);
			var pos = Vertical ? region.Y : region.X;
			for (var i = 0; i < children.Count; i++)
			{
				var c = children[i];
				var length = sizes[i] + (free > 0 && expanders > 0 && (Vertical ? c.VerticalOptions : c.HorizontalOptions).Expands ? free / expanders : 0);
				c.Place(Vertical ? new Rectangle(region.X, pos, region.Width, length) : new Rectangle(pos, region.Y, length, region.Height));
				pos += length + Spacing;
			}
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var w = InnerWidth(widthConstraint);
			var h = InnerHeight(heightConstraint);
			var sizes = VisibleChildren.Select(c => Vertical ? c.DesiredWithMargin(w, double.PositiveInfinity) : c.DesiredWithMargin(double.PositiveInfinity, h)).ToList();
			var spacing = Spacing * Math.Max(0, sizes.Count - 1);
			return AddPadding(Vertical ? new Size(sizes.Select(s => s.Width).DefaultIfEmpty(0).Max(), sizes.Sum(s => s.Height) + spacing)
				: new Size(sizes.Sum(s => s.Width) + spacing, sizes.Select(s => s.Height).DefaultIfEmpty(0).Max()));
		}
	}

	public partial class AbsoluteLayout : Layout<View>
	{
		public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout), new Rectangle(0, 0, -1, -1),
			propertyChanged: (b, o, n) => ((b as Element)?.Parent as VisualElement)?.InvalidateLayout());

		public static Rectangle GetLayoutBounds(BindableObject bindable) => (Rectangle)bindable.GetValue(LayoutBoundsProperty);
		public static void SetLayoutBounds(BindableObject bindable, Rectangle bounds) => bindable.SetValue(LayoutBoundsProperty, bounds);

		/// <summary>
		/// Bounds are always taken as absolute units here. This stub has no LayoutFlags, so it
		/// lacks the proportional bounds of Xamarin.Forms' AbsoluteLayout.
		/// </summary>
		Rectangle ChildBounds(View child)
		{
			var b = GetLayoutBounds(child);
			if (b.Width < 0 || b.Height < 0)
			{
				var d = child.Desired(double.PositiveInfinity, double.PositiveInfinity);
				b = new Rectangle(b.X, b.Y, b.Width < 0 ? d.Width : b.Width, b.Height < 0 ? d.Height : b.Height);
			}
			return b;
		}

		internal override void LayoutChildren()
		{
			var p = Padding;
			foreach (var child in VisibleChildren)
			{
				var b = ChildBounds(child);
				child.Layout(new Rectangle(b.X + p.Left, b.Y + p.Top, b.Width, b.Height));
			}
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var bounds = VisibleChildren.Select(ChildBounds).ToList();
			return AddPadding(new Size(bounds.Select(b => b.X + b.Width).DefaultIfEmpty(0).Max(), bounds.Select(b => b.Y + b.Height).DefaultIfEmpty(0).Max()));
		}
	}

	public abstract partial class DefinitionBase : BindableObject
	{
		internal Grid Owner;
		internal override BindableObject LogicalParent => Owner;
		internal GridLength Length => (GridLength)GetValue(this is RowDefinition ? RowDefinition.HeightProperty : ColumnDefinition.WidthProperty);
	}

	public sealed partial class RowDefinition : DefinitionBase
	{
		public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(GridLength), typeof(RowDefinition), GridLength.Star,
			propertyChanged: (b, o, n) => ((DefinitionBase)b).Owner?.InvalidateLayout());
		public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
	}

	public sealed partial class ColumnDefinition : DefinitionBase
	{
		public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(ColumnDefinition), GridLength.Star,
			propertyChanged: (b, o, n) => ((DefinitionBase)b).Owner?.InvalidateLayout());
		public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
	}

	/// <summary>Row or column definitions of one Grid; they take the Grid's BindingContext.</summary>
	public partial class DefinitionCollection<T> : IList<T> where T : DefinitionBase
	{
		readonly List<T> items = new List<T>();
		readonly Grid owner;
		internal DefinitionCollection(Grid owner) { this.owner = owner; }

		public T this[int index] { get => items[index]; set { RemoveAt(index); Insert(index, value); } }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add(T item) => Insert(items.Count, item);
		public void Insert(int index, T item)
		{
			items.Insert(index, item);
			item.Owner = owner;
			BindableObject.SetInheritedBindingContext(item, owner.BindingContext);
			owner.InvalidateLayout();
		}
		public bool Remove(T item)
		{
			var removed = items.Remove(item);
			owner.InvalidateLayout();
			return removed;
		}
		public void RemoveAt(int index) => Remove(items[index]);
		public void Clear() { items.Clear(); owner.InvalidateLayout(); }
		public bool Contains(T item) => items.Contains(item);
		public int IndexOf(T item) => items.IndexOf(item);
		public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed partial class RowDefinitionCollection : DefinitionCollection<RowDefinition>
	{
		internal RowDefinitionCollection(Grid owner) : base(owner) { }
	}

	public sealed partial class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition>
	{
		internal ColumnDefinitionCollection(Grid owner) : base(owner) { }
	}

	public partial class Grid : Layout<View>
	{
		public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0, propertyChanged: ParentInvalidate);
		public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0, propertyChanged: ParentInvalidate);
		public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1, propertyChanged: ParentInvalidate);
		public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1, propertyChanged: ParentInvalidate);
		public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(Grid), 6d, propertyChanged: Invalidate);
		public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(Grid), 6d, propertyChanged: Invalidate);

		static void ParentInvalidate(BindableObject b, object o, object n) => ((b as Element)?.Parent as VisualElement)?.InvalidateLayout();

		public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
		public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
		public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
		public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
		public static int GetRowSpan(BindableObject bindable) => (int)bindable.GetValue(RowSpanProperty);
		public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
		public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
		public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

		public Grid()
		{
			RowDefinitions = new RowDefinitionCollection(this);
			ColumnDefinitions = new ColumnDefinitionCollection(this);
		}

		public RowDefinitionCollection RowDefinitions { get; }
		public ColumnDefinitionCollection ColumnDefinitions { get; }
		public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
		public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }

		internal override IEnumerable<BindableObject> ContextChildren => base.ContextChildren.Concat(RowDefinitions).Concat(ColumnDefinitions).ToList();

		static int Clamp(int v, int count) => Math.Max(0, Math.Min(v, count - 1));

		/// <summary>Track sizes: absolutes fixed, autos from their single-span children, stars share what is left (or act as autos when unconstrained).</summary>
		double[] Tracks(bool rows, double available, List<View> children, double[] columns)
		{
			var defs = (rows ? RowDefinitions.Select(d => d.Height) : ColumnDefinitions.Select(d => d.Width)).ToList();
			var needed = children.Select(c => (rows ? GetRow(c) + GetRowSpan(c) : GetColumn(c) + GetColumnSpan(c))).DefaultIfEmpty(1).Max();
			while (defs.Count < Math.Max(1, needed))
				defs.Add(GridLength.Star);
			var spacing = rows ? RowSpacing : ColumnSpacing;
			var sizes = new double[defs.Count];
			var unconstrained = double.IsInfinity(available);
			double Natural(int i)
			{
				double max = 0;
				foreach (var c in children)
				{
					var start = rows ? GetRow(c) : GetColumn(c);
					var span = rows ? GetRowSpan(c) : GetColumnSpan(c);
					if (Clamp(start, defs.Count) != i || span > 1)
						continue;
					var s = rows ? c.DesiredWithMargin(columns == null ? double.PositiveInfinity : Span(columns, GetColumn(c), GetColumnSpan(c), ColumnSpacing), double.PositiveInfinity)
						: c.DesiredWithMargin(double.PositiveInfinity, double.PositiveInfinity);
					max = Math.Max(max, rows ? s.Height : s.Width);
				}
				return max;
			}
			for (var i = 0; i < defs.Count; i++)
				sizes[i] = defs[i].IsAbsolute ? defs[i].Value : defs[i].IsAuto || (defs[i].IsStar && unconstrained) ? Natural(i) : 0;
			if (!unconstrained)
			{
				var stars = defs.Where(d => d.IsStar).Sum(d => d.Value);
				var left = Math.Max(0, available - sizes.Sum() - spacing * (defs.Count - 1));
				for (var i = 0; i < defs.Count; i++)
					if (defs[i].IsStar)
						sizes[i] = stars > 0 ? left * defs[i].Value / stars : 0;
			}
			return sizes;
		}

		static double Span(double[] sizes, int start, int span, double spacing)
		{
			start = Clamp(start, sizes.Length);
			var end = Math.Min(sizes.Length, start + Math.Max(1, span));
			return sizes.Skip(start).Take(end - start).Sum() + spacing * (end - start - 1);
		}

		static double Offset(double[] sizes, int start, double spacing)
		{
			start = Clamp(start, sizes.Length);
			return sizes.Take(start).Sum() + spacing * start;
		}

		internal override void LayoutChildren()
		{
			var region = ContentRegion;
			var children = VisibleChildren.ToList();
			var cols = Tracks(false, region.Width, children, null);
			var rows = Tracks(true, region.Height, children, cols);
			foreach (var c in children)
				c.Place(new Rectangle(region.X + Offset(cols, GetColumn(c), ColumnSpacing), region.Y + Offset(rows, GetRow(c), RowSpacing),
					Span(cols, GetColumn(c), GetColumnSpan(c), ColumnSpacing), Span(rows, GetRow(c), GetRowSpan(c), RowSpacing)));
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var children = VisibleChildren.ToList();
			var cols = Tracks(false, InnerWidth(widthConstraint), children, null);
			var rows = Tracks(true, InnerHeight(heightConstraint), children, cols);
			return AddPadding(new Size(Span(cols, 0, cols.Length, ColumnSpacing), Span(rows, 0, rows.Length, RowSpacing)));
		}
	}
}
