// Stand-in for Xamarin.Forms (headless): bindable properties and objects, value precedence (local > style > inherited > default).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
	public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
	public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

	public sealed partial class BindableProperty
	{
		public string PropertyName { get; }
		public Type ReturnType { get; }
		public Type DeclaringType { get; }
		public object DefaultValue { get; }
		public BindingMode DefaultBindingMode { get; }
		internal ValidateValueDelegate ValidateValue;
		internal BindingPropertyChangedDelegate PropertyChanged;

		BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
			ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged)
		{
			if (defaultValue == null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
				defaultValue = Activator.CreateInstance(returnType);
			else if (defaultValue != null && !ValueConversion.TryConvert(ref defaultValue, returnType))
				throw new ArgumentException($"Default value did not match return type. Property: {returnType} {declaringType.Name}.{propertyName}", nameof(defaultValue));
			PropertyName = propertyName; ReturnType = returnType; DeclaringType = declaringType; DefaultValue = defaultValue;
			DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
			ValidateValue = validateValue; PropertyChanged = propertyChanged;
		}

		public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
			BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null)
			=> new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged);

		public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
			BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null)
			=> new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged);

		public override string ToString() => DeclaringType.Name + "." + PropertyName;
	}

	public abstract partial class BindableObject : INotifyPropertyChanged
	{
		internal enum SetBy { Default, Inherited, Style, Local }

		sealed class Slot
		{
			public object Value;
			public SetBy Source;
			public BindingExpression Binding;
		}

		readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();

		public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject),
			propertyChanged: (b, o, n) => b.BindingContextChangedCore());

		public object BindingContext
		{
			get => GetValue(BindingContextProperty);
			set => SetValue(BindingContextProperty, value);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		/// <summary>The element that relative bindings and inheritance walk up to (Parent for elements, the Grid for row/column definitions).</summary>
		internal virtual BindableObject LogicalParent => null;

		/// <summary>Objects that take this object's BindingContext.</summary>
		internal virtual IEnumerable<BindableObject> ContextChildren => Enumerable.Empty<BindableObject>();

		public object GetValue(BindableProperty property)
		{
			lock (slots)
				return slots.TryGetValue(property, out var slot) ? slot.Value : property.DefaultValue;
		}

		public void SetValue(BindableProperty property, object value) => SetValueCore(property, value, SetBy.Local, false);

		internal SetBy ValueSource(BindableProperty property)
		{
			lock (slots)
				return slots.TryGetValue(property, out var slot) ? slot.Source : SetBy.Default;
		}

		/// <summary>Sets a value from code, XAML, a style or a binding; manual values drop a OneWay binding and push through a TwoWay one.</summary>
		internal void SetValueCore(BindableProperty property, object value, SetBy source, bool fromBinding)
		{
			// A null property throws NullReferenceException here, because ReturnType is read
			// first. Xamarin.Forms throws ArgumentNullException instead.
			if (!ValueConversion.TryConvert(ref value, property.ReturnType))
				throw new ArgumentException($"Value {value} is not of type {property.ReturnType} for {property}");
			if (property.ValidateValue != null && !property.ValidateValue(this, value))
				throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
			Slot slot;
			lock (slots)
				slots.TryGetValue(property, out slot);
			if (slot != null && slot.Source > source && !fromBinding)
				return;
			var binding = slot?.Binding;
			if (binding != null && !fromBinding && source == SetBy.Local)
			{
				var mode = binding.Mode;
				if (mode == BindingMode.OneWay || mode == BindingMode.OneTime)
				{
					binding.Unapply();
					slot.Binding = null;
					binding = null;
				}
			}
			var changed = Store(property, value, fromBinding && slot != null ? slot.Source : source);
			if (changed && !fromBinding && binding != null)
				binding.UpdateSource();
		}

		bool Store(BindableProperty property, object value, SetBy source)
		{
			object old;
			lock (slots)
			{
				if (!slots.TryGetValue(property, out var slot))
					slots[property] = slot = new Slot { Value = property.DefaultValue };
				old = slot.Value;
				slot.Source = source;
				if (property == BindingContextProperty ? ReferenceEquals(old, value) : Equals(old, value))
					return false;
				slot.Value = value;
			}
			property.PropertyChanged?.Invoke(this, old, value);
			OnPropertyChanged(property.PropertyName);
			return true;
		}

		public void SetBinding(BindableProperty targetProperty, BindingBase binding) => SetBinding(targetProperty, binding, SetBy.Local);

		internal void SetBinding(BindableProperty property, BindingBase binding, SetBy source)
		{
			Slot slot;
			lock (slots)
			{
				if (!slots.TryGetValue(property, out slot))
					slots[property] = slot = new Slot { Value = property.DefaultValue };
				if (slot.Source > source)
					return;
				slot.Source = source;
			}
			slot.Binding?.Unapply();
			// This stub casts to Binding. Any other BindingBase throws InvalidCastException here,
			// and a null binding fails a line later with NullReferenceException. Xamarin.Forms
			// takes any BindingBase and rejects null with ArgumentNullException. In both failing
			// cases the slot has already taken the new source.
			slot.Binding = new BindingExpression((Binding)binding, this, property);
			slot.Binding.Apply();
		}

		/// <summary>Drops a value or binding that came from a style.</summary>
		internal void ClearStyleValue(BindableProperty property)
		{
			Slot slot;
			lock (slots)
				if (!slots.TryGetValue(property, out slot) || slot.Source != SetBy.Style)
					return;
			slot.Binding?.Unapply();
			slot.Binding = null;
			Store(property, property.DefaultValue, SetBy.Default);
		}

		public static void SetInheritedBindingContext(BindableObject bindable, object value)
		{
			if (bindable.ValueSource(BindingContextProperty) == SetBy.Local)
			{
				bindable.ReapplyRelativeBindings();
				return;
			}
			if (!bindable.Store(BindingContextProperty, value, SetBy.Inherited))
				bindable.ReapplyRelativeBindings();
		}

		void BindingContextChangedCore()
		{
			ApplyBindings(false);
			foreach (var child in ContextChildren.ToList())
				SetInheritedBindingContext(child, BindingContext);
		}

		List<BindingExpression> Bindings()
		{
			lock (slots)
				return slots.Values.Where(s => s.Binding != null).Select(s => s.Binding).ToList();
		}

		void ApplyBindings(bool relativeOnly)
		{
			foreach (var b in Bindings())
				if (!relativeOnly || b.Binding.Source is RelativeBindingSource)
					b.Apply();
		}

		/// <summary>Re-resolves relative-source bindings here and below, after the ancestry or an ancestor's context changed.</summary>
		internal void ReapplyRelativeBindings()
		{
			ApplyBindings(true);
			foreach (var child in ContextChildren.ToList())
				child.ReapplyRelativeBindings();
		}
	}
}
