// Stand-in for Xamarin.Forms (headless): ListView with realised template cells, cells and data templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Xamarin.Forms
{
	public partial class DataTemplate
	{
		readonly Func<object> loadTemplate;

		public DataTemplate(Type type) : this(() => Activator.CreateInstance(type)) { Type = type; }
		public DataTemplate(Func<object> loadTemplate) { this.loadTemplate = loadTemplate; }

		public Type Type { get; }
		public object CreateContent() => loadTemplate();
	}

	public abstract partial class Cell : Element
	{
		public double Height { get; set; } = -1;
	}

	[ContentProperty(nameof(View))]
	public partial class ViewCell : Cell
	{
		View view;

		public View View
		{
			get => view;
			set
			{
				var old = view;
				view = value;
				Swap(old, value);
				OnPropertyChanged();
			}
		}

		internal override IEnumerable<Element> LogicalChildren => view == null ? base.LogicalChildren : new Element[] { view };
	}

	public partial class TextCell : Cell
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCell), null);
		public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(TextCell), null);
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextCell), Color.Default);
		public static readonly BindableProperty DetailColorProperty = BindableProperty.Create(nameof(DetailColor), typeof(Color), typeof(TextCell), Color.Default);

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public string Detail { get => (string)GetValue(DetailProperty); set => SetValue(DetailProperty, value); }
		public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
		public Color DetailColor { get => (Color)GetValue(DetailColorProperty); set => SetValue(DetailColorProperty, value); }
	}

	public partial class ListView : View
	{
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ListView), null,
			propertyChanged: (b, o, n) => ((ListView)b).SourceChanged((IEnumerable)o, (IEnumerable)n));
		public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListView), null,
			propertyChanged: (b, o, n) => ((ListView)b).Realise());
		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.OneWayToSource);
		public static readonly BindableProperty HasUnevenRowsProperty = BindableProperty.Create(nameof(HasUnevenRows), typeof(bool), typeof(ListView), false, propertyChanged: Invalidate);
		public static readonly BindableProperty RowHeightProperty = BindableProperty.Create(nameof(RowHeight), typeof(int), typeof(ListView), -1, propertyChanged: Invalidate);
		public static readonly BindableProperty SeparatorVisibilityProperty = BindableProperty.Create(nameof(SeparatorVisibility), typeof(SeparatorVisibility), typeof(ListView), SeparatorVisibility.Default);
		public static readonly BindableProperty FooterProperty = BindableProperty.Create(nameof(Footer), typeof(object), typeof(ListView), null,
			propertyChanged: (b, o, n) => ((Element)b).Swap(o as Element, n as Element));

		/// <summary>Row height when neither RowHeight nor uneven rows give one.</summary>
		internal const double DefaultRowHeight = 44;

		readonly List<Cell> cells = new List<Cell>();
		readonly List<object> items = new List<object>();

		public ListView() : this(ListViewCachingStrategy.RetainElement) { }
		public ListView(ListViewCachingStrategy strategy) { CachingStrategy = strategy; }

		public ListViewCachingStrategy CachingStrategy { get; }
		public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
		public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
		public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
		public bool HasUnevenRows { get => (bool)GetValue(HasUnevenRowsProperty); set => SetValue(HasUnevenRowsProperty, value); }
		public int RowHeight { get => (int)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
		public SeparatorVisibility SeparatorVisibility { get => (SeparatorVisibility)GetValue(SeparatorVisibilityProperty); set => SetValue(SeparatorVisibilityProperty, value); }
		public object Footer { get => GetValue(FooterProperty); set => SetValue(FooterProperty, value); }

		/// <summary>The rows as the platform holds them: one cell per item of ItemsSource, made from ItemTemplate, in order.</summary>
		public IReadOnlyList<Cell> RealizedCells { get { lock (cells) return cells.ToList(); } }

		/// <summary>
		/// Does nothing in this stub, and the animated argument is ignored; in Xamarin.Forms this
		/// call asks the platform renderer to scroll the list so the item comes into view.
		/// </summary>
		public void ScrollTo(object item, ScrollToPosition position, bool animated)
		{
		}

		/// <summary>A touch on a row: selects its item.</summary>
		public void NotifyRowTapped(int index)
		{
			object item;
			lock (cells)
				item = items[index];
			SelectedItem = item;
		}

		internal override IEnumerable<Element> LogicalChildren
		{
			get
			{
				lock (cells)
					return Footer is Element footer ? cells.Cast<Element>().Concat(new[] { footer }).ToList() : cells.ToList<Element>();
			}
		}

		void SourceChanged(IEnumerable oldSource, IEnumerable newSource)
		{
			if (oldSource is INotifyCollectionChanged oldNotify)
				oldNotify.CollectionChanged -= OnCollectionChanged;
			if (newSource is INotifyCollectionChanged newNotify)
				newNotify.CollectionChanged += OnCollectionChanged;
			Realise();
		}

		void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
					for (var i = 0; i < e.NewItems.Count; i++)
						Insert(e.NewStartingIndex + i, e.NewItems[i]);
					break;
				case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
					for (var i = 0; i < e.OldItems.Count; i++)
						RemoveAt(e.OldStartingIndex);
					break;
				default:
					Realise();
					return;
			}
			InvalidateLayout();
		}

		Cell CreateCell(object item)
		{
			var cell = ItemTemplate?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
			cell.BindingContext = item;
			cell.Parent = this;
			return cell;
		}

		void Insert(int index, object item)
		{
			var cell = CreateCell(item);
			lock (cells)
			{
				cells.Insert(index, cell);
				items.Insert(index, item);
			}
		}

		void RemoveAt(int index)
		{
			Cell cell;
			lock (cells)
			{
				cell = cells[index];
				cells.RemoveAt(index);
				items.RemoveAt(index);
			}
			cell.Parent = null;
		}

		void Realise()
		{
			List<Cell> old;
			lock (cells)
			{
				old = cells.ToList();
				cells.Clear();
				items.Clear();
			}
			foreach (var cell in old)
				cell.Parent = null;
			var source = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			foreach (var item in source)
				Insert(Count, item);
			InvalidateLayout();
		}

		int Count
		{
			get { lock (cells) return cells.Count; }
		}

		double RowHeightOf(Cell cell, double width)
		{
			if (cell.Height > 0)
				return cell.Height;
			if (HasUnevenRows && cell is ViewCell vc && vc.View != null)
				return vc.View.DesiredWithMargin(width, double.PositiveInfinity).Height;
			return RowHeight > 0 ? RowHeight : DefaultRowHeight;
		}

		internal override void LayoutChildren()
		{
			double y = 0;
			foreach (var cell in RealizedCells)
			{
				var h = RowHeightOf(cell, Width);
				(cell as ViewCell)?.View?.Place(new Rectangle(0, y, Width, h));
				y += h;
			}
			if (Footer is View footer)
				footer.Place(new Rectangle(0, y, Width, footer.DesiredWithMargin(Width, double.PositiveInfinity).Height));
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var w = double.IsInfinity(widthConstraint) ? HeadlessDispatcher.ScreenSize.Width : widthConstraint;
			var h = RealizedCells.Sum(c => RowHeightOf(c, w)) + ((Footer as View)?.DesiredWithMargin(w, double.PositiveInfinity).Height ?? 0);
			return new Size(w, h);
		}
	}
}
