/*
 * Gives Label three integer percentage settings, each a bindable property whose change callback
 * copies the new value into a plain auto-property of the same name. Values set with SetValue or a
 * binding reach the auto-properties, but assigning an auto-property leaves the bindable value
 * untouched.
 */
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    public class CustomLabel : Label
    {
        public static readonly BindableProperty VerticalOffsetPercentProperty =
            BindableProperty.Create(
                nameof(VerticalOffsetPercent),
                typeof(int),
                typeof(CustomLabel),
                propertyChanged: VerticalOffsetPercentPropertyChanged,
                defaultValue: 0);

        public int VerticalOffsetPercent { get; set; }

        /// <summary>
        /// Example: binding VerticalOffsetPercent to 25 runs this callback with newValue 25, which
        /// is unboxed into the auto-property.
        /// </summary>
        private static void VerticalOffsetPercentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomLabel)bindable).VerticalOffsetPercent = (int)newValue;
        }

        /// <summary>
        /// The defaults of 100 here and 90 for FontWidthPercentageProperty match the auto-property
        /// initializers because the callback runs only when the value changes.
        /// </summary>
        public static readonly BindableProperty FontHeightPercentageProperty =
            BindableProperty.Create(
                nameof(FontHeightPercentage),
                typeof(int),
                typeof(CustomLabel),
                propertyChanged: FontHeightPercentagePropertyChanged,
                defaultValue: 100);

        public int FontHeightPercentage { get; set; } = 100;

        private static void FontHeightPercentagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomLabel)bindable).FontHeightPercentage = (int)newValue;
        }

        public static readonly BindableProperty FontWidthPercentageProperty =
            BindableProperty.Create(
                nameof(FontWidthPercentage),
                typeof(int),
                typeof(CustomLabel),
                propertyChanged: FontWidthPercentagePropertyChanged,
                defaultValue: 90);

        public int FontWidthPercentage { get; set; } = 90;

        private static void FontWidthPercentagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomLabel)bindable).FontWidthPercentage = (int)newValue;
        }
    }
}
