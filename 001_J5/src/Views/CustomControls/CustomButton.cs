/*
 * Gives Button three double settings, each held twice: as a bindable property that XAML and
 * bindings can set, and as a plain auto-property that the property's change callback keeps in
 * step. Values flow one way only, from the bindable property into the auto-property.
 */
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    public class CustomButton : Button
    {
        /// <summary>
        /// The default of -1 matches the initializer on MaxHeightOverride because the change
        /// callback does not run for the default value, so both copies start equal.
        /// </summary>
        public static readonly BindableProperty MaxHeightOverrideProperty =
            BindableProperty.Create(
                nameof(MaxHeightOverride),
                typeof(double),
                typeof(CustomButton),
                propertyChanged: MaxHeightOverridePropertyChanged,
                defaultValue: (double)-1);

        /// <summary>
        /// Assigning this directly does not call SetValue, so GetValue(MaxHeightOverrideProperty)
        /// keeps its old value.
        /// </summary>
        public double MaxHeightOverride { get; set; } = -1;

        private static void MaxHeightOverridePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomButton)bindable).MaxHeightOverride = (double)newValue;
        }

        public static readonly BindableProperty MaxWidthOverrideProperty =
            BindableProperty.Create(
                nameof(MaxWidthOverride),
                typeof(double),
                typeof(CustomButton),
                propertyChanged: MaxWidthOverridePropertyChanged,
                defaultValue: (double)-1);

        public double MaxWidthOverride { get; set; } = -1;

        private static void MaxWidthOverridePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomButton)bindable).MaxWidthOverride = (double)newValue;
        }

        public static readonly BindableProperty VerticalOffsetProperty =
            BindableProperty.Create(
                nameof(VerticalOffset),
                typeof(double),
                typeof(CustomButton),
                propertyChanged: VerticalOffsetPropertyChanged,
                defaultValue: (double)0);

        public double VerticalOffset { get; set; }

        private static void VerticalOffsetPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomButton)bindable).VerticalOffset = (double)newValue;
        }
    }
}
