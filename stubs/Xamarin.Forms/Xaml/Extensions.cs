// Stand-in for Xamarin.Forms (headless): LoadFromXaml, which builds an x:Class'd object from its embedded .xaml.
using System;

namespace Xamarin.Forms.Xaml
{
	public static partial class Extensions
	{
		public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
		{
			XamlLoader.Load(view, callingType);
			return view;
		}
	}
}
