// Stand-in for Xamarin.Essentials (headless): device and app information of the machine the app runs on.
using System;
using System.IO;
using System.Reflection;

namespace Xamarin.Essentials
{
	public readonly struct DevicePlatform : IEquatable<DevicePlatform>
	{
		readonly string name;
		DevicePlatform(string name) { this.name = name; }

		public static DevicePlatform iOS { get; } = new DevicePlatform(nameof(iOS));
		public static DevicePlatform Unknown { get; } = new DevicePlatform(nameof(Unknown));

		public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);
		public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
		public override int GetHashCode() => name?.GetHashCode() ?? 0;
		public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
		public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
		public override string ToString() => name ?? string.Empty;
	}

	public static class DeviceInfo
	{
		static string Dmi(string field, string fallback)
		{
			var path = Path.Combine("/sys/class/dmi/id", field);
			var value = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
			return value.Length > 0 ? value : fallback;
		}

		public static string Model => Dmi("product_name", Environment.MachineName);
		public static string Manufacturer => Dmi("sys_vendor", "Unknown");
		public static string VersionString => Environment.OSVersion.Version.ToString();
		/// <summary>Not a phone platform: the app runs on a plain .NET machine here.</summary>
		public static DevicePlatform Platform => DevicePlatform.Unknown;
	}

	public static class AppInfo
	{
		static Assembly App => Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
		public static string VersionString => App.GetName().Version?.ToString() ?? "1.0";
	}

	public static class Platform
	{
		/// <summary>Android heads call this with their Activity and saved state; nothing is kept here.</summary>
		public static void Init(object activity, object bundle) { }
	}
}
