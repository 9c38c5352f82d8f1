/*
 * Backs a multi-pick test page. MultiPickViewDone writes a good or bad StatusText from whatever
 * CorrectFirstTime holds when it runs.
 */
using System.Windows.Input;
using J5.Extensions;
using J5.Model.SQLEntities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.ViewModels.TestPages
{
    public class MultiTestPageViewModel : ViewModel
    {
        string statusText;
        bool correctFirstTime;

        public MultiTestPageViewModel(INavigation navigation) : base(navigation)
        {
        }

        public string StatusText { get => statusText; set => Set(ref statusText, value); }
        /// <summary>
        /// Must be set before the done command runs, since the command reads it only at that
        /// moment.
        /// </summary>
        public bool CorrectFirstTime { get => correctFirstTime; set => Set(ref correctFirstTime, value); }

        public ICommand MultiPickViewDone => new Command(() =>
        {
            if (CorrectFirstTime)
                StatusText = "Done - Good";
            else
                StatusText = "Done - Bad";
        });
    }
}
