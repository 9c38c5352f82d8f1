/*
 * A view holding only a bindable integer ProgressPercent, default 0; because the value goes
 * through the BindableProperty store, bindings and styles can set it.
 */
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    public class ProgBar : View
    {
        public static readonly BindableProperty ProgressPercentProperty =
            BindableProperty.Create(
                nameof(ProgressPercent),
                typeof(int),
                typeof(ProgBar),
                defaultValue: 0);

        public int ProgressPercent
        {
            get => (int)GetValue(ProgressPercentProperty);
            set => SetValue(ProgressPercentProperty, value);
        }
    }
}
