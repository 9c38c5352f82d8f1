using J5.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LevelViewRow : ViewCell
    {
        public LevelViewRow()
        {
            InitializeComponent();
        }

        private void circleButton_SizeChanged(object sender, EventArgs e)
        {
            // The font scales with the button, at 68% of its height.
            circleButton.FontSize = circleButton.Height * 0.68;
        }

        /// <summary>
        /// Assumes the row's parent is a ListView whose grandparent is the page; the cast throws
        /// otherwise. The title text tells the view model which level was tapped. On any other page
        /// the tap does nothing.
        /// </summary>
        private void circleButton_Clicked(object sender, EventArgs e)
        {
            //Detect what page has loaded into the list view
            if ((((ListView)Parent).Parent.Parent) is LevelSelectPage) //if level select page
            {
                //Get the correct view model
                var viewModel = ((LevelSelectPage)((ListView)Parent).Parent.Parent).BindingContext;
                //call level onTapped
                ((LevelSelectViewModel)viewModel).LevelTapped(TitleLabel.Text);

            }
            else if ((((ListView)Parent).Parent.Parent) is SubLevelSelectPage) //if sublevel select page
            {

                //Get the correct view model
                var viewModel = ((SubLevelSelectPage)((ListView)Parent).Parent.Parent).BindingContext;
                //call sublevel onTapped
                    ((SubLevelSelectViewModel)viewModel).LevelTapped(TitleLabel.Text);

            }
        }
    }
}
