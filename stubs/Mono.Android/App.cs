// Stand-in for Mono.Android (headless): Android.App activities and the app context (Instrumentation runs the lifecycle), the account picker intent, manifest enums and runtime attributes.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string RoundIcon { get; set; }
		public string Theme { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public bool MainLauncher { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	public class Application : Context
	{
		public static Context Context { get; } = new Application();
	}

	public class Activity : Context
	{
		public Window Window { get; } = new Window();

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
		}

		// No other activity runs here to answer, so the request comes back as if the user backed out.
		public void StartActivityForResult(Intent intent, int requestCode) =>
			new Handler(Looper.MainLooper).Post(() => OnActivityResult(requestCode, Result.Canceled, null));

		internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
	}

	public class Instrumentation
	{
		public void CallActivityOnCreate(Activity activity, Bundle icicle)
		{
			activity.PerformCreate(icicle);
			Looper.MainLooper.RunPending();
		}
	}
}

namespace Android.Accounts
{
	public class Account : Java.Lang.Object
	{
	}

	public static class AccountManager
	{
		public static Intent NewChooseAccountIntent(Account selectedAccount, System.Collections.Generic.IList<Account> allowableAccounts, string[] allowableAccountTypes,
			string descriptionOverrideText, string addAccountAuthTokenType, string[] addAccountRequiredFeatures, Bundle addAccountOptions) =>
			new Intent("android.accounts.AccountManager.CHOOSE_ACCOUNT");
	}
}

namespace Android.Content.PM
{
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	[Flags]
	public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public static class ResourceIdManager
	{
		// The head is the only package here, so no library resource ids need moving.
		public static void UpdateIdValues()
		{
		}
	}
}
