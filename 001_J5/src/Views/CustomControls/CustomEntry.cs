/*
 * Derives from Entry without adding or overriding any members.
 */
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    public class CustomEntry : Entry
    {

    }
}
