using Xamarin.Forms;

namespace TORVETIA.Views.CustomControls
{
    public class CustomEditor : Editor
    {

    }
}
