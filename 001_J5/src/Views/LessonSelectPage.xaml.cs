/*
 * Shows the lesson list for a chosen level without a navigation bar, and lets its view model ask
 * the page to scroll that list. Scroll requests arrive through the view model's OnScrollToRow
 * callback, which the page assigns right after creating the view model.
 */
using System;
using J5.ViewModels;
using J5.Views.CustomControls;
using System.Collections.ObjectModel;
using System.Drawing;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class LessonSelectPage : ContentPage
    {
        public LessonSelectPage(int level, int jlptLevel, System.Drawing.Color levelColor)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new LessonSelectViewModel(Navigation, level, jlptLevel, levelColor);

            ((LessonSelectViewModel)BindingContext).OnScrollToRow = (args) =>
            {
                // The list view is a UI element, so the scroll runs on the main thread.
                Device.BeginInvokeOnMainThread(
                    () =>
                    {
                        var rowDataList = listView.ItemsSource as ObservableCollection<LessonRowData>;

                        int IndexOfRow = 0;
                        if (args.ReadyToLearnLesson != null)
                        {
                            IndexOfRow = rowDataList.IndexOf(args.ReadyToLearnLesson);

                            // Scrolls to the row before the ready lesson so the previous lesson
                            // stays visible, e.g. index 5 becomes 4; index 0 stays 0.
                            if(IndexOfRow > 0)
                            {
                                IndexOfRow--;
                            }
                        }

                        // Skips the scroll when the list has no row at this index, such as an
                        // empty list.
                        if (rowDataList.Count > IndexOfRow)
                        {
                            listView.ScrollTo(rowDataList[IndexOfRow], ScrollToPosition.Start, false);
                        }
                    });
            };
        }

        protected override bool OnBackButtonPressed()
        {
            ((LessonSelectViewModel)BindingContext).CodeToRunBeforePoppingView();
            return base.OnBackButtonPressed();
        }
    }
}
