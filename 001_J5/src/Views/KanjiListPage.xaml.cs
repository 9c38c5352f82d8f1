/*
 * Shows a kanji list page with no navigation bar, binding it to a view model built from this
 * page's navigation, the page itself and a starting level, and offers a way to center a given row.
 */
using System;
using Xamarin.Forms;

using J5.ViewModels;

namespace J5.Views
{
    public partial class KanjiListPage : ContentPage
    {
        KanjiListViewModel kanjiListViewModel;

        public KanjiListPage(int jumpToLevel)
        {
            this.InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            listView.IsVisible = true;

            kanjiListViewModel = new KanjiListViewModel(this.Navigation, this, jumpToLevel);
            this.BindingContext = kanjiListViewModel;
        }

        public void ScrollToRow(KanjiListRowData scrollToRow)
        {
            // A null row skips scrolling but still makes the list visible.
            if (scrollToRow != null)
                listView.ScrollTo(scrollToRow, ScrollToPosition.Center, false);
            listView.IsVisible = true;
        }

        void Entry_Completed(object sender, System.EventArgs e)
        {
            // The view model is assigned only after InitializeComponent, so an earlier event finds
            // it null.
            if (kanjiListViewModel != null)
                kanjiListViewModel.SearchEntryCompleted();
        }
    }
}
