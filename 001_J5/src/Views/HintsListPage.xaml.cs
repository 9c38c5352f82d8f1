/*
 * Builds a hints page without a navigation bar and hooks its view model's scroll callback so the
 * list moves near a chosen hint on the main thread.
 */
using System;
using System.Collections.ObjectModel;
using J5.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using J5.Model.SQLEntities;

namespace J5.Views {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class HintsListPage : ContentPage {
    public HintsListPage(L level, int currentLevel, int currentLesson = -1) {
      InitializeComponent();
      NavigationPage.SetHasNavigationBar(this, false);
      BindingContext = new HintsListViewModel(Navigation, level, currentLevel, currentLesson);

      ((HintsListViewModel)BindingContext).OnScrollToRow = new Action<ScrollToHintRowEventArgs>((ScrollToHintRowEventArgs args) => {
        Device.BeginInvokeOnMainThread(() => {
          ObservableCollection<HintsListRow> list = listView.ItemsSource as ObservableCollection<HintsListRow>;
          int scrollIndex = 0;
          if (args.ScrollToHint != null) {
            scrollIndex = list.IndexOf(args.ScrollToHint);
            // Aims three rows above the hint so it shows below the top edge; a hint at index 10
            // puts row 7 at the start.
            scrollIndex -= 3;
          }

          // No scroll happens with no hint, a missing hint (IndexOf gives -1, so -4), or a hint in
          // the first four rows.
          if (scrollIndex > 0 && list.Count > scrollIndex) {
            listView.ScrollTo(list[scrollIndex], ScrollToPosition.Start, false);
          }
        });
      });
    }
  }
}
