/*
 * Registered for every Xamarin.Forms ListView, not a subclass, so all lists in the app are
 * rendered through this class, which hides their row separators.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(ListView), typeof(J5.iOS.CustomRenderers.CustomListViewRenderer))]

namespace J5.iOS.CustomRenderers
{
    public class CustomListViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanged += NewElementOnPropertyChanged;
            }

            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= NewElementOnPropertyChanged;
            }
        }

        private void NewElementOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Separators are switched off when a Height change arrives, which happens once layout
            // gives the list a size. Other property changes leave them as they are.
            if (eventArgs.PropertyName == "Height")
            {
                ListView listView = sender as ListView;
                if (listView != null)
                {
                    listView.SeparatorVisibility = SeparatorVisibility.None;
                }
                // Requests a redraw so the separator change shows up without waiting for another
                // layout pass.
                SetNeedsDisplay();
            }
        }
    }
}
