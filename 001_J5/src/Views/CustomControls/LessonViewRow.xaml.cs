/*
 * A list cell whose button passes its title label's text to the page view model's LessonTapped.
 */
using System;
using J5.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonViewRow : ViewCell
    {
        public LessonViewRow()
        {
            InitializeComponent();
        }

        private void circleButton_SizeChanged(object sender, EventArgs e)
        {
        }

        private void circleButton_Clicked(object sender, EventArgs e)
        {
            // Assumes the cell sits in a ListView two levels below the page; any other nesting
            // makes these casts throw.
            var page = (LessonSelectPage)((ListView)Parent).Parent.Parent;
            var viewModel = (LessonSelectViewModel)page.BindingContext;
            viewModel.LessonTapped(DetailTitleLabel.Text);
        }
    }
}
