/*
 * Launcher activity for the Android app. It initialises the Forms runtime, builds the platform
 * services (audio, device id, review, purchases, database path) and hands them to the shared App.
 * It also serves as the text-to-speech init listener, forwarding the result to the audio player,
 * and passes the account picker's result back to UniqueID. In-app review is a two-step chain:
 * ShowRateMe asks the review manager created in OnCreate for a review flow, and OnCompleteListener
 * launches it through the static Activity reference once that request succeeds.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Speech.Tts;
using Android.OS;
using Android.Views;
using J5.Droid.InjectionClasses;
using J5.Droid.Utilities;
using J5.InjectedInterfaces;
using Xamarin.Forms;
using Xamarin.Google.Android.Play.Core.Review;
using Xamarin.Forms.Platform.Android;
using Xamarin.Google.Android.Play.Core.Tasks;

using J5.Droid.CustomRenderers;

namespace J5.Droid
{
    [Activity(Label = "Japanese!", Icon = "@mipmap/ic_launcher", Theme = "@style/LaunchTheme", RoundIcon = "@mipmap/ic_launcher_round", LaunchMode = LaunchMode.SingleTop, MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize|ConfigChanges.Orientation)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity, TextToSpeech.IOnInitListener
    {
        public AppId appId = AppId.J5Android;
        /// <summary>
        /// Set in OnCreate; OnCompleteListener reads it to launch the review flow on this activity.
        /// </summary>
        public static MainActivity Activity;

        /// <summary>
        /// Request code given to UniqueID and matched in OnActivityResult to pick out its result.
        /// </summary>
        private const int UserIDResponseCode = 1;

        IReviewManager reviewManager;

        AudioPlayer audioPlayer;
        UniqueID uniqueID;
        ReviewRequest reviewRequest;
        InAppPurchase inAppPurchase;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The tab and toolbar layouts must be assigned before base.OnCreate, which uses them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            Activity = this;

            Window.AddFlags(WindowManagerFlags.Fullscreen);
            // Essentials and Forms are initialised before any service is built or LoadApplication
            // runs.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // Local path of the SQLite database file, passed on to App.
            var dbPath = FileAccessHelper.GetLocalFilePath("j5.sqlite", "j5.sqlite");

            audioPlayer = new AudioPlayer(this);
            uniqueID = new UniqueID(this, UserIDResponseCode);
            reviewRequest = new ReviewRequest(this);
            inAppPurchase = new InAppPurchase();

            LoadApplication(new App(appId, dbPath, audioPlayer, new Vibration(), uniqueID, new MaxFontSize(), reviewRequest, inAppPurchase, null, new BundlePathHelper()));


            InitRateMe();
        }

        public void OnInit([GeneratedEnum] OperationResult status)
        {
            if (audioPlayer != null)
            {
                audioPlayer.OnInit(status);
            }
        }

        /// <summary>
        /// Every read resets the configuration to defaults, including a font scale of 1, and
        /// applies it to the resources before returning them, so system font-size settings do not
        /// scale text drawn through them.
        /// </summary>
        public override global::Android.Content.Res.Resources Resources
        {
            get
            {
                var res = base.Resources;
                var config = new global::Android.Content.Res.Configuration();
                config.SetToDefaults();

                res.UpdateConfiguration(config, res.DisplayMetrics);

                return res;
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == UserIDResponseCode)
            {
                // authAccount is the account-name extra returned by the account picker. It is
                // passed on only for an OK result; other request codes are ignored and base is not
                // called.
                if ((int)resultCode == (int)Result.Ok)
                {
                    var emailAddress = data.GetStringExtra("authAccount");

                    uniqueID.UserIDReceived(emailAddress);
                }
            }
        }
        void InitRateMe()
        {
            reviewManager = ReviewManagerFactory.Create(this);
        }

        /// <summary>
        /// Needs reviewManager from OnCreate. The request completes asynchronously, and the
        /// listener decides whether to launch the flow.
        /// </summary>
        public void ShowRateMe()
        {
            var request = reviewManager.RequestReviewFlow();
            request.AddOnCompleteListener(new OnCompleteListener(reviewManager));

        }


    }

    /// <summary>
    /// Listener used for both steps of the review chain: the request for review info, and then the
    /// launched flow.
    /// </summary>
    public class OnCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        private bool launched;
        IReviewManager reviewManager;

        public OnCompleteListener(IReviewManager reviewManager)
        {
            this.reviewManager = reviewManager;
        }

        public void OnComplete(Xamarin.Google.Android.Play.Core.Tasks.Task p0)
        {
            try
            {
                // A failed request ends the chain without showing anything.
                if (!p0.IsSuccessful)
                {
                    return;
                }
                else
                {
                    LaunchReview(p0);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is written to the console and dropped, so a review problem never
                // reaches the caller.
                Console.WriteLine(ex.Message);
                //just eat it
            }
                    
        }

        void LaunchReview(Xamarin.Google.Android.Play.Core.Tasks.Task p0)
        {
            try
            {
                // launched keeps this listener instance from starting the flow twice; the listener
                // attached to the launch task is a new instance with its own flag.
                if (!launched)
                {
                    var reviewInfo = p0.GetResult(Java.Lang.Class.FromType(typeof(ReviewInfo)));
                    var x = reviewManager.LaunchReviewFlow(MainActivity.Activity, (ReviewInfo)reviewInfo).AddOnCompleteListener(new OnCompleteListener(reviewManager));
                    launched = true;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                //just eat it
            }
            
        }

    }

}
