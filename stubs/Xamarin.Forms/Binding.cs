// Stand-in for Xamarin.Forms (headless): bindings (path, mode, source, relative source, converter) and their live expressions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
	public abstract partial class BindingBase
	{
		public BindingMode Mode { get; set; }
		public string StringFormat { get; set; }
	}

	public sealed partial class Binding : BindingBase
	{
		public const string SelfPath = ".";

		public Binding() { }

		public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
			string stringFormat = null, object source = null)
		{
			Path = path; Mode = mode; Converter = converter; ConverterParameter = converterParameter; StringFormat = stringFormat; Source = source;
		}

		public string Path { get; set; }
		public IValueConverter Converter { get; set; }
		public object ConverterParameter { get; set; }
		/// <summary>An object, or a <see cref="RelativeBindingSource"/> resolved against the target's ancestors.</summary>
		public object Source { get; set; }
	}

	public enum RelativeBindingSourceMode { TemplatedParent, Self, FindAncestor, FindAncestorBindingContext }

	public sealed partial class RelativeBindingSource
	{
		/// <summary>
		/// This stub checks no arguments. FindAncestor or FindAncestorBindingContext without a type
		/// reaches Resolve with a null AncestorType, and so does TemplatedParent, which carries
		/// none. Once the target has a logical parent, that throws NullReferenceException.
		/// Xamarin.Forms refuses a missing ancestor type in this constructor with
		/// InvalidOperationException.
		/// </summary>
		public RelativeBindingSource(RelativeBindingSourceMode mode, Type ancestorType = null, int ancestorLevel = 1)
		{
			Mode = mode; AncestorType = ancestorType; AncestorLevel = ancestorLevel;
		}

		public RelativeBindingSourceMode Mode { get; }
		public Type AncestorType { get; }
		public int AncestorLevel { get; }
		public static RelativeBindingSource Self { get; } = new RelativeBindingSource(RelativeBindingSourceMode.Self);

		internal object Resolve(BindableObject target)
		{
			if (Mode == RelativeBindingSourceMode.Self)
				return target;
			var level = AncestorLevel;
			for (var p = target.LogicalParent; p != null; p = p.LogicalParent)
			{
				var candidate = Mode == RelativeBindingSourceMode.FindAncestorBindingContext ? p.BindingContext : p;
				if (AncestorType.IsInstanceOfType(candidate) && --level == 0)
					return candidate;
			}
			return null;
		}
	}

	/// <summary>One binding applied to one target property: listens along the path and moves values both ways.</summary>
	internal sealed class BindingExpression
	{
		static readonly ConcurrentDictionary<(Type, string), PropertyInfo> properties = new ConcurrentDictionary<(Type, string), PropertyInfo>();

		internal readonly Binding Binding;
		readonly BindableObject target;
		readonly BindableProperty property;
		readonly string[] parts;
		readonly List<INotifyPropertyChanged> listened = new List<INotifyPropertyChanged>();
		object leaf;
		PropertyInfo leafProperty;
		bool applied;

		public BindingExpression(Binding binding, BindableObject target, BindableProperty property)
		{
			Binding = binding; this.target = target; this.property = property;
			var path = (binding.Path ?? "").Trim();
			// Paths are split only on dots, so an indexer part such as Items[0] finds no property
			// in FindProperty. The target then gets the property's default value. Xamarin.Forms
			// resolves indexers in binding paths.
			parts = path == "" || path == "." ? new string[0] : path.Split('.').Select(p => p.Trim()).ToArray();
		}

		public BindingMode Mode => Binding.Mode == BindingMode.Default ? property.DefaultBindingMode : Binding.Mode;

		object SourceObject
		{
			get
			{
				if (Binding.Source is RelativeBindingSource relative)
					return relative.Resolve(target);
				return Binding.Source ?? (property == BindableObject.BindingContextProperty ? target.LogicalParent?.BindingContext : target.BindingContext);
			}
		}

		public void Apply()
		{
			lock (listened)
			{
				Unlisten();
				applied = true;
				var mode = Mode;
				var found = Walk(SourceObject, mode == BindingMode.OneWay || mode == BindingMode.TwoWay, out var value);
				if (mode == BindingMode.OneWayToSource)
				{
					UpdateSourceCore();
					return;
				}
				SetTarget(found ? value : property.DefaultValue, found);
			}
		}

		public void Unapply()
		{
			lock (listened)
			{
				applied = false;
				Unlisten();
			}
		}

		void Unlisten()
		{
			foreach (var n in listened)
				n.PropertyChanged -= OnSourceChanged;
			listened.Clear();
			leaf = null;
			leafProperty = null;
		}

		bool Walk(object current, bool listen, out object value)
		{
			value = null;
			if (current == null)
				return false;
			for (var i = 0; i < parts.Length; i++)
			{
				if (listen && current is INotifyPropertyChanged npc)
				{
					npc.PropertyChanged += OnSourceChanged;
					listened.Add(npc);
				}
				var pi = FindProperty(current.GetType(), parts[i]);
				if (pi == null)
					return false;
				if (i == parts.Length - 1)
				{
					leaf = current;
					leafProperty = pi;
				}
				current = pi.GetValue(current);
				if (current == null && i < parts.Length - 1)
					return false;
			}
			value = current;
			return true;
		}

		static PropertyInfo FindProperty(Type type, string name) => properties.GetOrAdd((type, name), key =>
			key.Item1.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.Name == key.Item2 && p.GetIndexParameters().Length == 0 && p.GetMethod != null)
				.OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault());

		static int Depth(Type t)
		{
			var d = 0;
			for (; t != null; t = t.BaseType)
				d++;
			return d;
		}

		void OnSourceChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.PropertyName) && !parts.Contains(e.PropertyName))
				return;
			if (applied && Mode != BindingMode.OneWayToSource)
				Apply();
		}

		void SetTarget(object value, bool fromSource)
		{
			if (fromSource && Binding.Converter != null)
				value = Binding.Converter.Convert(value, property.ReturnType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
			if (fromSource && Binding.StringFormat != null)
				value = string.Format(Binding.StringFormat, value);
			if (!ValueConversion.TryConvert(ref value, property.ReturnType))
				return;
			target.SetValueCore(property, value, BindableObject.SetBy.Local, true);
		}

		/// <summary>Pushes the target's value to the source (TwoWay and OneWayToSource).</summary>
		public void UpdateSource()
		{
			var mode = Mode;
			if (mode != BindingMode.TwoWay && mode != BindingMode.OneWayToSource)
				return;
			lock (listened)
			{
				if (mode == BindingMode.OneWayToSource)
					Walk(SourceObject, false, out _);
				UpdateSourceCore();
			}
		}

		void UpdateSourceCore()
		{
			if (leafProperty == null || leafProperty.SetMethod == null || !leafProperty.SetMethod.IsPublic)
				return;
			var value = target.GetValue(property);
			if (Binding.Converter != null)
				value = Binding.Converter.ConvertBack(value, leafProperty.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
			if (ValueConversion.TryConvert(ref value, leafProperty.PropertyType))
				leafProperty.SetValue(leaf, value);
		}
	}
}
