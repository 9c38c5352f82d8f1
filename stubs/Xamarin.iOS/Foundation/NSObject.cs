// Stand-in for Xamarin.iOS (headless): Foundation objects, strings, errors, file URLs, sets, dictionaries, the Register attribute and the app bundle (the folder the program runs from).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Foundation
{
	public class NSObject
	{
	}

	public class NSString : NSObject
	{
		readonly string value;

		public NSString(string str) => value = str;

		public override string ToString() => value;
	}

	public class NSError : NSObject
	{
		/// <summary>
		/// This stub keeps neither the domain nor the code, unlike Xamarin.iOS's NSError, which
		/// exposes them as Domain and Code.
		/// </summary>
		public NSError(NSString domain, nint code)
		{
		}
	}

	public class NSUrl : NSObject
	{
		NSUrl(string path) => Path = path;

		public string Path { get; }

		public static NSUrl FromFilename(string url) => new NSUrl(System.IO.Path.GetFullPath(url));
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) => Name = name;
		public string Name { get; }
	}

	public class NSSet : NSObject, IEnumerable<NSObject>
	{
		protected readonly List<NSObject> items = new List<NSObject>();

		public NSSet(params NSObject[] objs) => items.AddRange(objs.Distinct());

		public NSObject AnyObject => items.FirstOrDefault();

		public IEnumerator<NSObject> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class NSMutableSet : NSSet
	{
		public void Add(NSObject obj)
		{
			if (!items.Contains(obj))
				items.Add(obj);
		}
	}

	public class NSDictionary : NSObject
	{
	}

	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle();

		public string BundlePath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
	}
}
