// Stand-in for Xamarin.Forms (headless): styles, setters, resource dictionaries and name scopes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Forms
{
	public sealed partial class Setter
	{
		public BindableProperty Property { get; set; }
		/// <summary>A value (strings are converted to the property type) or a BindingBase.</summary>
		public object Value { get; set; }
	}

	public sealed partial class Style
	{
		public Style(Type targetType) { TargetType = targetType; }
		public Type TargetType { get; }
		public IList<Setter> Setters { get; } = new List<Setter>();

		internal void Apply(BindableObject target)
		{
			// Only the setters are applied here. A Xamarin.Forms Style also applies its BasedOn
			// chain, its behaviors and its triggers.
			foreach (var setter in Setters)
			{
				if (setter.Value is BindingBase binding)
					target.SetBinding(setter.Property, binding, BindableObject.SetBy.Style);
				else
					target.SetValueCore(setter.Property, setter.Value, BindableObject.SetBy.Style, false);
			}
		}

		internal void Unapply(BindableObject target)
		{
			foreach (var setter in Setters)
				target.ClearStyleValue(setter.Property);
		}
	}

	public partial class ResourceDictionary : IDictionary<string, object>
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();
		internal event EventHandler Changed;

		/// <summary>Adds an implicit style, keyed by its target type's full name.</summary>
		public void Add(Style style) => this[style.TargetType.FullName] = style;

		public void Add(string key, object value)
		{
			items.Add(key, value);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public object this[string key]
		{
			// Looks only at this dictionary's own entries. Xamarin.Forms also searches merged
			// dictionaries before it throws KeyNotFoundException.
			get => items.TryGetValue(key, out var v) ? v : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
			set
			{
				items[key] = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool TryGetValue(string key, out object value) => items.TryGetValue(key, out value);
		public bool ContainsKey(string key) => items.ContainsKey(key);
		public bool Remove(string key) => items.Remove(key);
		public void Clear() => items.Clear();
		public int Count => items.Count;
		public ICollection<string> Keys => items.Keys;
		public ICollection<object> Values => items.Values;
		public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
		bool ICollection<KeyValuePair<string, object>>.IsReadOnly => false;
		void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
		bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)items).Contains(item);
		void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int index) => ((ICollection<KeyValuePair<string, object>>)items).CopyTo(array, index);
		bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)items).Remove(item);
	}
}

namespace Xamarin.Forms.Internals
{
	public partial interface INameScope
	{
		object FindByName(string name);
		void RegisterName(string name, object scopedElement);
	}

	/// <summary>The x:Name table of one XAML root; the loader registers names, Element.FindByName reads them.</summary>
	public partial class NameScope : INameScope
	{
		public static readonly BindableProperty NameScopeProperty = BindableProperty.CreateAttached("NameScope", typeof(INameScope), typeof(NameScope), null);
		readonly Dictionary<string, object> names = new Dictionary<string, object>();

		public object FindByName(string name) => names.TryGetValue(name, out var o) ? o : null;

		public void RegisterName(string name, object scopedElement)
		{
			if (names.ContainsKey(name))
				throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope");
			names[name] = scopedElement;
		}

		public static INameScope GetNameScope(BindableObject bindable) => (INameScope)bindable.GetValue(NameScopeProperty);
		public static void SetNameScope(BindableObject bindable, INameScope value) => bindable.SetValue(NameScopeProperty, value);
	}
}
