/*
 * Adds no members of its own; it only passes the navigation object on to ViewModel.
 */
using J5.Model.SQLEntities;
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.ViewModels
{
    public class AutoSizedLabelsViewModel : ViewModel
    {
        public AutoSizedLabelsViewModel(INavigation navigation) : base(navigation)
        {
        }
    }
}
