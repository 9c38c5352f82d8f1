/*
 * Exposes only a fixed BodyHeight of 335 to its view.
 */
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class DrawInstructionViewModel : ViewModel
	{
		public DrawInstructionViewModel(INavigation navigation) : base(navigation)
		{
		}

		public double BodyHeight => 335;
	}
}
