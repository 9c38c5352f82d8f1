/*
 * A BoxView that forwards tap coordinates unchanged to the RelativesFixerPage given at
 * construction.
 */
using J5.Views.ForMe;
using Xamarin.Forms;

namespace J5.ViewModels.CustomControls
{
    public class TapViewModel : BoxView
    {
        readonly RelativesFixerPage page;

        public TapViewModel(RelativesFixerPage page)
        {
            this.page = page;
        }

        public void Tapped(double x, double y)
        {
            page.Tapped(x, y);
        }
    }
}
