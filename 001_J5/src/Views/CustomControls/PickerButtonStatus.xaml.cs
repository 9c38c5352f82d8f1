/*
 * Three states with implicit values 0 to 2: Option, Correct, Incorrect.
 */
namespace J5.Views.CustomControls
{
    public enum PickerButtonStatus
    {
        Option,
        Correct,
        Incorrect
    }
}
