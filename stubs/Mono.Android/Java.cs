// Stand-in for Mono.Android (headless): the Java.Lang, Java.IO and Java.Util types the Android head uses.
using System;
using System.IO;

namespace Java.Lang
{
	public class Object
	{
	}

	public sealed class Class : Object
	{
		Class(Type type) => Type = type;

		public Type Type { get; }

		public static Class FromType(Type type) => new Class(type);
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		/// <summary>
		/// Unlike Java's getAbsolutePath, the path is resolved once at construction and its . and
		/// .. segments are removed.
		/// </summary>
		public File(string path) => AbsolutePath = Path.GetFullPath(path);

		public string AbsolutePath { get; }
	}
}

namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		public Locale(string language, string country)
		{
			Language = language;
			Country = country;
		}

		public string Language { get; }
		public string Country { get; }

		public static Locale Japan { get; } = new Locale("ja", "JP");
		public static Locale Us { get; } = new Locale("en", "US");

		public override string ToString() => Language + "_" + Country;
	}
}
