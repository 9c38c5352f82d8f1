/*
 * Serves as the base for the app's view models, built on MvvmLight's ViewModelBase. It holds the
 * INavigation used for pushes and pops and exposes theme colors and fonts read live from J5.Theme
 * and App on each access. It also gives pages a back command that runs an overridable hook before
 * popping. The constructor subscribes to App.FontChanged so the font properties re-notify when the
 * font setting changes.
 */
using Color = System.Drawing.Color;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace J5.ViewModels
{
    public class ViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        public ViewModel(INavigation navigation)
        {
            Navigation = navigation;
            App.FontChanged += App_FontChanged;
        }
        /// <summary>
        /// The hook runs first, so subclasses can act while the page is still on the stack.
        /// </summary>
        public ICommand BackButtonHit => new Command(async () =>
        {
            CodeToRunBeforePoppingView();
            await PopView().ConfigureAwait(false);
        });
        /// <summary>
        /// The pop is posted to the main thread and not awaited, so the returned task completes
        /// once the pop is queued, not once the page is gone.
        /// </summary>
        public async Task PopView()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopAsync(false).ConfigureAwait(false);
            });
        }

        public INavigation Navigation { get; set; }
        public Color BackgroundColor => J5.Theme.BackGroundColor;
        public Color ButtonBackground => J5.Theme.ButtonBackgroundColor;
        public Color LighterBackground => J5.Theme.LighterBackground;
        public Color AffirmativeButtonColor => J5.Theme.AffirmativeButtonColor;
        public Color WindowShadow => J5.Theme.WindowShadowColor;
        public Color PopupWindowColor => J5.Theme.PopupWindowColor;
        public Color PlayButtonColor => J5.Theme.PlayButtonColor;
        public Color FlatOrange => J5.Theme.FlatOrange;
        public Color FlatRed => J5.Theme.FlatRed;

        public bool ShowBackButton => true;
        public string KanjiFont => App.KanjiFont;
        public string KanaFont => App.KanaFont;

        public virtual void CodeToRunBeforePoppingView()
        {

        }

        public virtual bool IsKanaLevel()
        {
            return false;
        }
        /// <summary>
        /// Raising both names makes bindings re-read App.KanjiFont and App.KanaFont after a font
        /// change.
        /// </summary>
        void App_FontChanged(object sender, System.EventArgs e)
        {
            RaisePropertyChanged("KanjiFont");
            RaisePropertyChanged("KanaFont");
        }
    }
}
