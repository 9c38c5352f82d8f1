// Stand-in for GalaSoft.MvvmLight: ViewModelBase with Set and RaisePropertyChanged.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalaSoft.MvvmLight
{
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		/// <summary>Sets the field and raises PropertyChanged only when the value differs; <paramref name="broadcast"/> would message other view models (none listen).</summary>
		protected bool Set<T>(ref T field, T newValue, bool broadcast = false, [CallerMemberName] string propertyName = null)
		{
			// No PropertyChanging is raised before the field changes, unlike MvvmLight.
			if (EqualityComparer<T>.Default.Equals(field, newValue))
				return false;
			field = newValue;
			RaisePropertyChanged(propertyName);
			return true;
		}
	}
}
