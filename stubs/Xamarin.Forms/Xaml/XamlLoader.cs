// Stand-in for Xamarin.Forms (headless): the run-time XAML loader (types, attributes, property elements, markup extensions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
	/// <summary>Builds an object tree from one XAML element, with the x:Name scope and the event handlers of one root.</summary>
	sealed partial class XamlLoader
	{
		const string FormsNs = "http://xamarin.com/schemas/2014/forms";
		const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
		const BindingFlags Statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		static readonly XName XNameAttribute = XName.Get("Name", XNs), XKey = XName.Get("Key", XNs), XClass = XName.Get("Class", XNs);
		static readonly XName XFactory = XName.Get("FactoryMethod", XNs), XArguments = XName.Get("Arguments", XNs);
		static readonly object Unset = new object();
		static readonly Dictionary<Assembly, Dictionary<string, XElement>> xamlByClass = new Dictionary<Assembly, Dictionary<string, XElement>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Assembly appAssembly;

		readonly object root;
		readonly NameScope scope = new NameScope();
		readonly List<object> ancestors;
		bool named;

		XamlLoader(object root, IEnumerable<object> ancestors)
		{
			this.root = root;
			this.ancestors = ancestors.ToList();
		}

		internal static void Load(object view, Type callingType)
		{
			appAssembly = appAssembly ?? callingType.Assembly;
			var loader = new XamlLoader(view, Enumerable.Empty<object>());
			loader.Fill(view, FindXaml(callingType));
			loader.SetScope(view);
		}

		static XElement FindXaml(Type type)
		{
			lock (xamlByClass)
			{
				if (!xamlByClass.TryGetValue(type.Assembly, out var map))
				{
					xamlByClass[type.Assembly] = map = new Dictionary<string, XElement>();
					foreach (var name in type.Assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
						using (var reader = new StreamReader(type.Assembly.GetManifestResourceStream(name)))
						{
							var element = XDocument.Parse(reader.ReadToEnd(), LoadOptions.SetLineInfo).Root;
							if (element.Attribute(XClass) is XAttribute cls)
								map[cls.Value] = element;
						}
				}
				return map.TryGetValue(type.FullName, out var xaml) ? xaml : throw new InvalidOperationException($"No embedded XAML has x:Class=\"{type.FullName}\"");
			}
		}

		void SetScope(object obj)
		{
			if (named && obj is BindableObject bindable)
				NameScope.SetNameScope(bindable, scope);
		}

		/// <summary>Creates the object an element stands for and fills it.</summary>
		object Create(XElement e)
		{
			var type = ResolveType(e.Name, e);
			var args = e.Element(XArguments)?.Elements().Select(Create).ToArray();
			if (!e.HasElements && (type.IsEnum || type.IsPrimitive || type == typeof(string)))
				return ValueConversion.FromString(e.Value.Trim(), type);
			object obj;
			if (e.Attribute(XFactory) is XAttribute factory)
				obj = type.GetMethods(Statics).First(m => m.Name == factory.Value && m.GetParameters().Length == (args?.Length ?? 0)).Invoke(null, args);
			else if (args != null)
				obj = Activator.CreateInstance(type, args);
			else if (type == typeof(DataTemplate))
				return CreateTemplate(e.Elements().First());
			else if (type == typeof(Style))
				obj = new Style(ResolveTypeName(e.Attribute("TargetType").Value, e));
			else if (e.Attribute("CachingStrategy") is XAttribute caching && type.GetConstructor(new[] { typeof(ListViewCachingStrategy) }) is ConstructorInfo ctor)
				obj = ctor.Invoke(new[] { ValueConversion.FromString(caching.Value, typeof(ListViewCachingStrategy)) });
			else
				obj = Activator.CreateInstance(type);
			Fill(obj, e);
			return obj;
		}

		/// <summary>A DataTemplate whose content is built afresh by this loader's rules on each CreateContent.</summary>
		DataTemplate CreateTemplate(XElement content)
		{
			var outer = ancestors.ToList();
			return new DataTemplate(() =>
			{
				var loader = new XamlLoader(root, outer);
				var obj = loader.Create(content);
				loader.SetScope(obj);
				return obj;
			});
		}

		/// <summary>Sets the attributes, property elements and content of <paramref name="obj"/>.</summary>
		void Fill(object obj, XElement e)
		{
			if (e.Attribute(XNameAttribute) is XAttribute name)
			{
				scope.RegisterName(name.Value, obj);
				named = true;
				if (obj is Element element && (element.StyleId == null || obj != root))
					element.StyleId = name.Value;
			}
			ancestors.Add(obj);
			foreach (var a in e.Attributes().OrderBy(a => a.Name.LocalName != "Property"))
			{
				var ns = a.Name.NamespaceName;
				if (a.IsNamespaceDeclaration || (ns != "" && ns != FormsNs && !ns.StartsWith("clr-namespace:"))
					|| (obj is Style && a.Name.LocalName == "TargetType") || (obj is ListView && a.Name.LocalName == "CachingStrategy"))
					continue;
				SetAttribute(obj, e, a);
			}
			foreach (var c in e.Elements().Where(c => c.Name.NamespaceName != XNs))
			{
				var dot = c.Name.LocalName.IndexOf('.');
				if (dot > 0)
					foreach (var child in c.Elements())
						SetContent(obj, c.Name.LocalName.Substring(dot + 1), child, Create(child));
				else if (obj is ResourceDictionary resources)
					AddTo(resources, c, Create(c));
				else
					SetContent(obj, ContentProperty(obj.GetType()), c, Create(c));
			}
			ancestors.RemoveAt(ancestors.Count - 1);
		}

		/// <summary>
		/// A type without ContentPropertyAttribute gets the first of these property names that it
		/// has. Xamarin.Forms goes by the attribute alone and does not guess by name.
		/// </summary>
		static string ContentProperty(Type type) => type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name
			?? new[] { "Content", "View", "Children", "Setters", "Spans" }.FirstOrDefault(n => type.GetProperty(n) != null)
			?? throw new InvalidOperationException($"{type} has no content property");

		/// <summary>Sets a property to a child element's object, or adds the object to the collection (or dictionary) the property holds.</summary>
		void SetContent(object obj, string property, XElement c, object child)
		{
			var pi = obj.GetType().GetProperty(property) ?? throw Error(c, $"{obj.GetType()} has no property {property}");
			if (pi.PropertyType.IsInstanceOfType(child))
				SetMember(obj, property, child, c);
			else
				AddTo(pi.GetValue(obj), c, child);
		}

		void AddTo(object collection, XElement c, object child)
		{
			if (collection is ResourceDictionary resources)
			{
				if (c.Attribute(XKey) is XAttribute key)
					resources.Add(key.Value, child);
				else if (child is Style style)
					resources.Add(style);
				else
					throw Error(c, "A resource needs an x:Key");
				return;
			}
			var add = collection?.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(child))
				?? throw Error(c, $"Cannot add {child?.GetType()} to {collection?.GetType()}");
			add.Invoke(collection, new[] { child });
		}

		void SetAttribute(object obj, XElement e, XAttribute a)
		{
			var name = a.Name.LocalName;
			object value = a.Value;
			if (a.Value.StartsWith("{}"))
				value = a.Value.Substring(2);
			else if (a.Value.StartsWith("{"))
			{
				var i = 0;
				value = ParseExtension(a.Value, ref i, e);
				if (value == Unset)
					return;
			}
			var dot = name.IndexOf('.');
			if (dot < 0)
			{
				SetMember(obj, name, value, e);
				return;
			}
			var ownerNs = a.Name.NamespaceName == "" ? e.GetDefaultNamespace() : a.Name.Namespace;
			var owner = ResolveType(ownerNs + name.Substring(0, dot), e);
			name = name.Substring(dot + 1);
			if (FindProperty(owner, name) is BindableProperty bp)
				SetProperty((BindableObject)obj, bp, value, e);
			else
			{
				var setter = owner.GetMethods(Statics).FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 2)
					?? throw Error(e, $"{owner} has no attached property {name}");
				setter.Invoke(null, new[] { obj, Convert(value, setter.GetParameters()[1].ParameterType, e) });
			}
		}

		static BindableProperty FindProperty(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
				if (t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)?.GetValue(null) is BindableProperty bp)
					return bp;
			return null;
		}

		/// <summary>Sets a BindableProperty (through SetValue or SetBinding) when the type has one, else an event or a CLR property.</summary>
		void SetMember(object obj, string name, object value, XElement e)
		{
			var type = obj.GetType();
			if (obj is Setter setter)
			{
				if (name == "Property")
				{
					var target = ((Style)ancestors[ancestors.Count - 2]).TargetType;
					setter.Property = FindProperty(target, (string)value) ?? throw Error(e, $"{target} has no bindable property {value}");
				}
				else
					setter.Value = value is BindingBase ? value : Convert(value, setter.Property.ReturnType, e);
				return;
			}
			if (obj is BindableObject bindable && FindProperty(type, name) is BindableProperty bp)
			{
				SetProperty(bindable, bp, value, e);
				return;
			}
			if (type.GetEvent(name) is EventInfo ev)
			{
				var method = root.GetType().GetMethod((string)value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?? throw Error(e, $"{root.GetType()} has no method {value}");
				ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, root, method));
				return;
			}
			var pi = type.GetProperty(name) ?? throw Error(e, $"{type} has no property {name}");
			if (value is BindingBase)
				throw Error(e, $"{type} has no bindable property {name}");
			pi.SetValue(obj, Convert(value, pi.PropertyType, e));
		}

		void SetProperty(BindableObject obj, BindableProperty bp, object value, XElement e)
		{
			if (value is BindingBase binding)
				obj.SetBinding(bp, binding);
			else
				obj.SetValue(bp, Convert(value, bp.ReturnType, e));
		}

		object Convert(object value, Type type, XElement e)
		{
			if (type == typeof(Type) && value is string name)
				return ResolveTypeName(name, e);
			try
			{
				if (ValueConversion.TryConvert(ref value, type))
					return value;
			}
			catch (Exception ex)
			{
				throw Error(e, ex.Message);
			}
			throw Error(e, $"Cannot convert \"{value}\" into {type}");
		}

		/// <summary>Parses and evaluates "{Name positional, Key=value, Key={Nested ...}}" starting at s[i] == '{'.</summary>
		object ParseExtension(string s, ref int i, XElement e)
		{
			var start = ++i;
			while (!char.IsWhiteSpace(s[i]) && s[i] != '}')
				i++;
			var name = s.Substring(start, i - start);
			var args = new Dictionary<string, object>();
			while (true)
			{
				while (char.IsWhiteSpace(s[i]) || s[i] == ',')
					i++;
				if (s[i] == '}')
				{
					i++;
					break;
				}
				var value = ReadValue(s, ref i, e);
				var key = "";
				if (s[i] == '=')
				{
					key = ((string)value).Trim();
					i++;
					while (char.IsWhiteSpace(s[i]))
						i++;
					value = ReadValue(s, ref i, e);
				}
				args[key] = value;
			}
			object Arg(string key, string alias = null) => args.TryGetValue(key, out var v) || (alias != null && args.TryGetValue(alias, out v)) ? v : null;
			var colon = name.IndexOf(':');
			if (colon > 0 && e.GetNamespaceOfPrefix(name.Substring(0, colon))?.NamespaceName == XNs)
				name = "x:" + name.Substring(colon + 1);
			switch (name)
			{
				case "Binding":
					return new Binding((string)Arg("Path", "") ?? Binding.SelfPath,
						Arg("Mode") is string mode ? (BindingMode)ValueConversion.FromString(mode, typeof(BindingMode)) : BindingMode.Default,
						(IValueConverter)Arg("Converter"), Arg("ConverterParameter"), (string)Arg("StringFormat"), Arg("Source"));
				case "RelativeSource":
					var ancestorType = (Type)Arg("AncestorType");
					var sourceMode = Arg("Mode", "") is string m ? (RelativeBindingSourceMode)ValueConversion.FromString(m, typeof(RelativeBindingSourceMode))
						: typeof(Element).IsAssignableFrom(ancestorType) ? RelativeBindingSourceMode.FindAncestor : RelativeBindingSourceMode.FindAncestorBindingContext;
					return new RelativeBindingSource(sourceMode, ancestorType);
				case "StaticResource":
					// An unknown key yields Unset, so when this extension is an attribute's whole
					// value SetAttribute skips that attribute silently. Xamarin.Forms throws a
					// XamlParseException for a StaticResource key it cannot find.
					return FindResource((string)Arg("Key", ""));
				case "x:Static":
					var member = (string)Arg("Member", "");
					var owner = ResolveTypeName(member.Substring(0, member.LastIndexOf('.')), e);
					var memberName = member.Substring(member.LastIndexOf('.') + 1);
					// A member that is neither a public static field nor a public static property
					// gives null here, whereas Xamarin.Forms' x:Static throws a
					// XamlParseException.
					return owner.GetField(memberName, Statics)?.GetValue(null) ?? owner.GetProperty(memberName, Statics)?.GetValue(null);
				case "x:Reference":
					return scope.FindByName((string)Arg("Name", "")) ?? throw Error(e, $"No x:Name {Arg("Name", "")}");
				case "x:Type":
					return ResolveTypeName((string)Arg("TypeName", ""), e);
				case "OnIdiom":
					return Arg(Device.Idiom.ToString()) ?? Arg("Default") ?? Unset;
				case "OnPlatform":
					return Arg(Device.RuntimePlatform) ?? Arg("Default") ?? Unset;
				// Only the extensions named above are known. Xamarin.Forms also evaluates any
				// other class that implements IMarkupExtension, found by its name with or without
				// the Extension suffix.
				default:
					throw Error(e, $"Unknown markup extension {name}");
			}
		}

		object ReadValue(string s, ref int i, XElement e)
		{
			if (s[i] == '{')
				return ParseExtension(s, ref i, e);
			if (s[i] == '\'' || s[i] == '"')
			{
				var end = s.IndexOf(s[i], i + 1);
				var quoted = s.Substring(i + 1, end - i - 1);
				i = end + 1;
				while (char.IsWhiteSpace(s[i]))
					i++;
				return quoted;
			}
			var start = i;
			while (s[i] != ',' && s[i] != '}' && s[i] != '=')
				i++;
			return s.Substring(start, i - start).Trim();
		}

		/// <summary>Looks a key up in the Resources of the enclosing objects, innermost first, then in the application's; Unset when absent.</summary>
		object FindResource(string key)
		{
			for (var n = ancestors.Count - 1; n >= 0; n--)
			{
				var resources = ancestors[n] as ResourceDictionary ?? (ancestors[n] as VisualElement)?.ResourcesIfAny;
				if (resources != null && resources.TryGetValue(key, out var value))
					return value;
			}
			return Application.Current?.ResourcesIfAny?.TryGetValue(key, out var app) == true ? app : Unset;
		}

		static Type ResolveTypeName(string name, XElement e)
		{
			var colon = name.IndexOf(':');
			var ns = colon < 0 ? e.GetDefaultNamespace() : e.GetNamespaceOfPrefix(name.Substring(0, colon));
			return ResolveType(ns + name.Substring(colon + 1), e);
		}

		/// <summary>The CLR type of an element name: Xamarin.Forms' for the default xmlns, else the clr-namespace's, else the same simple name in the app or Xamarin.Forms.</summary>
		static Type ResolveType(XName name, XElement e)
		{
			lock (types)
			{
				if (types.TryGetValue(name.ToString(), out var found))
					return found;
				var ns = name.NamespaceName;
				Type type = null;
				if (ns == FormsNs)
					type = typeof(Element).Assembly.GetType("Xamarin.Forms." + name.LocalName);
				else if (ns.StartsWith("clr-namespace:"))
				{
					var parts = ns.Substring(14).Split(';').Select(p => p.Trim()).ToArray();
					var assemblyName = parts.Skip(1).FirstOrDefault(p => p.StartsWith("assembly="))?.Substring(9);
					var fullName = parts[0] + "." + name.LocalName;
					if (assemblyName != null)
						type = Type.GetType(fullName + ", " + assemblyName, false);
					type = type ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
				}
				// Falls back to any public type with the same simple name in the app or
				// Xamarin.Forms assembly, whatever its namespace. Xamarin.Forms throws a
				// XamlParseException for an element name that its xmlns does not map.
				type = type ?? new[] { appAssembly, typeof(Element).Assembly }.Where(a => a != null)
					.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name.LocalName && t.IsPublic);
				return types[name.ToString()] = type ?? throw Error(e, $"Type {name.LocalName} not found in {ns}");
			}
		}

		static Exception Error(XElement e, string message)
		{
			var line = (IXmlLineInfo)e;
			// The message starts with the root's x:Class and then the line and column, as in
			// Demo.MainPage(12,5): message. Xamarin.Forms reports such errors as
			// XamlParseException rather than InvalidOperationException.
			return new InvalidOperationException($"{e.Document?.Root.Attribute(XClass)?.Value}({line.LineNumber},{line.LinePosition}): {message}");
		}
	}
}
