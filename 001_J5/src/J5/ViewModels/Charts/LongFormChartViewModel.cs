using J5.Extensions;
using J5.Model.SQLEntities;
using J5.Views.Charts;
using Xamarin.Forms;

namespace J5.ViewModels.Charts
{
    public class LongFormChartViewModel : ViewModel
    {


        public LongFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class VerbPastTenseLongFormViewModel : ViewModel
    {
        public VerbPastTenseLongFormViewModel(INavigation navigation) : base(navigation)
        {


        }
    }


    public class AdjectiveChartViewModel : ViewModel
    {
        public AdjectiveChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class TeFormChartViewModel : ViewModel
    {
        public TeFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class ShortFormChartViewModel : ViewModel
    {
        public ShortFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }
}
