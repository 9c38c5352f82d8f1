// Stand-in for Xamarin.Forms (headless): the string and value conversions of XAML attributes and bindings.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
	/// <summary>Converts XAML strings and bound values to a target type, as Xamarin.Forms' type converters and binding engine do.</summary>
	public static partial class ValueConversion
	{
		/// <summary>Converts <paramref name="value"/> to <paramref name="targetType"/>; false when it cannot.</summary>
		public static bool TryConvert(ref object value, Type targetType)
		{
			var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
			if (value == null)
			{
				if (targetType.IsValueType && type == targetType)
					value = Activator.CreateInstance(targetType);
				return true;
			}
			if (targetType.IsInstanceOfType(value))
				return true;
			try
			{
				if (value is string s)
				{
					value = FromString(s, type);
					return true;
				}
				if (type == typeof(string))
				{
					value = value is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
					return true;
				}
				var op = FindOperator(value.GetType(), type);
				if (op != null)
				{
					value = op.Invoke(null, new[] { value });
					return true;
				}
				if (value is IConvertible && value.GetType().IsPrimitive && (op = FindOperator(typeof(double), type)) != null)
				{
					value = op.Invoke(null, new object[] { System.Convert.ToDouble(value, CultureInfo.InvariantCulture) });
					return true;
				}
				if (type.IsEnum && value is IConvertible)
				{
					value = Enum.ToObject(type, value);
					return true;
				}
				if (type.IsPrimitive && value is IConvertible)
				{
					value = System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
					return true;
				}
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException || e is TargetInvocationException)
			{
			}
			return false;
		}

		static MethodInfo FindOperator(Type from, Type to)
		{
			foreach (var t in new[] { from, to })
				foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to
						&& m.GetParameters() is var ps && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from))
						return m;
			return null;
		}

		static double Number(string s) => double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

		/// <summary>
		/// Converts XAML attribute text: Color (names, #RGB, #ARGB, #RRGGBB, #AARRGGBB), Thickness ("1", "l,t", "l,t,r,b"),
		/// GridLength ("*", "N*", "Auto", number), LayoutOptions names, CornerRadius, Rectangle, Keyboard names, ImageSource (file name),
		/// enums (flags with commas), bool, numbers (a NamedSize name gives its font size), Type names are the loader's.
		/// </summary>
		public static object FromString(string text, Type targetType)
		{
			var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
			var s = text.Trim();
			if (type == typeof(string) || type == typeof(object))
				return text;
			if (type == typeof(bool))
				return bool.Parse(s);
			if (type.IsEnum)
				return Enum.Parse(type, s, true);
			if (type == typeof(double) || type == typeof(float))
			{
				// Any double or float target accepts a NamedSize name here, measured as for a
				// Label, while a text starting with a digit or '-' is always read as a number. In
				// Xamarin.Forms only properties that carry FontSizeConverter, such as FontSize,
				// take these names.
				var d = Enum.TryParse<NamedSize>(s, out var named) && !char.IsDigit(s[0]) && s[0] != '-' ? Device.GetNamedSize(named, typeof(Label)) : Number(s);
				return type == typeof(float) ? (object)(float)d : d;
			}
			if (type.IsPrimitive || type == typeof(decimal))
				return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
			if (type == typeof(Color))
			{
				if (s.StartsWith("#"))
					return Color.FromHex(s);
				var f = typeof(Color).GetField(s, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
				if (f != null)
					return f.GetValue(null);
				if (s.Equals("Default", StringComparison.OrdinalIgnoreCase))
					return Color.Default;
				var sys = System.Drawing.Color.FromName(s);
				if (sys.IsKnownColor)
					return (Color)sys;
				throw new FormatException($"Cannot convert \"{text}\" into Color");
			}
			if (type == typeof(Thickness))
			{
				var n = s.Split(',').Select(Number).ToArray();
				return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
			}
			if (type == typeof(CornerRadius))
			{
				var n = s.Split(',').Select(Number).ToArray();
				return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
			}
			if (type == typeof(Rectangle))
			{
				var n = s.Split(',').Select(Number).ToArray();
				return new Rectangle(n[0], n[1], n[2], n[3]);
			}
			if (type == typeof(GridLength))
			{
				if (s.Equals("Auto", StringComparison.OrdinalIgnoreCase))
					return GridLength.Auto;
				if (s.EndsWith("*"))
					return new GridLength(s.Length == 1 ? 1 : Number(s.Substring(0, s.Length - 1)), GridUnitType.Star);
				return new GridLength(Number(s));
			}
			if (type == typeof(LayoutOptions) || type == typeof(Keyboard))
			{
				var member = (MemberInfo)type.GetField(s, BindingFlags.Public | BindingFlags.Static) ?? type.GetProperty(s, BindingFlags.Public | BindingFlags.Static);
				if (member == null)
					throw new FormatException($"Cannot convert \"{text}\" into {type}");
				return member is FieldInfo fi ? fi.GetValue(null) : ((PropertyInfo)member).GetValue(null);
			}
			if (type == typeof(ImageSource) || type == typeof(FileImageSource))
				return (FileImageSource)s;
			throw new FormatException($"Cannot convert \"{text}\" into {type}");
		}
	}
}
