using J5.GraphicsViews;
using J5.Model.SQLEntities;
using J5.Utilities;
using Xamarin.Forms;

namespace J5.ViewModels
{
    public class TestStatusEventArgs
    {
        public string Message { get; }

        public TestStatusEventArgs(string message)
        {
            Message = message;
        }
    }

    public class InitialTestViewModel : ViewModel
    {
        string audioButtonText;
        string accentText;
        string resultText;
        string accentInputText;

        public InitialTestViewModel(INavigation navigation) : base(navigation) { }
    }
}
