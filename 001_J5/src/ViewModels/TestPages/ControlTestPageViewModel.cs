/*
 * Backs a drawing-control test page. When DrawViewDone runs, it turns whatever CorrectFirstTime
 * holds at that moment into a good or bad status message.
 */
using System.Windows.Input;
using J5.Extensions;
using J5.Model.SQLEntities;
using J5.ViewModels.TestPages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.ViewModels.TestPages
{
    public class ControlTestPageViewModel : ViewModel
    {
        string statusText;
        bool correctFirstTime;

        public ControlTestPageViewModel(INavigation navigation) : base(navigation)
        {
        }
        /// <summary>
        /// Converts the shared theme color, held as System.Drawing.Color, into the Xamarin.Forms
        /// Color used in this file.
        /// </summary>
        public Color DrwViewBackgroundColor => (Color)J5.Theme.ButtonBackgroundColor;


        public string StatusText { get => statusText; set => Set(ref statusText, value); }
        public bool CorrectFirstTime { get => correctFirstTime; set => Set(ref correctFirstTime, value); }

        public ICommand DrawViewDone => new Command(() =>
        {
            if (CorrectFirstTime)
                StatusText = "Done - Good";
            else
                StatusText = "Done - Bad";
        });
    }
}
