/*
 * Backs the settings screen. Most selection properties mirror one field of DB.Settings: they are
 * read once in the constructor and, whenever set, written back and saved with DB.UpdateAsync.
 * Several setters also call DB.RaiseSettingsChangedEvent, and the font setter also raises App's
 * font event, which base ViewModel instances answer by re-announcing their font properties. The
 * constructor forces admin mode off and sizes or collapses the optional rows through GridLength
 * properties. It then computes BottomSpacer as the main page height minus an estimated body
 * height, built from the same row heights.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model.SQLEntities;
using J5.Views;
using Xamarin.Forms;
using Dijon = Plugin.Segmented.Control;

namespace J5.ViewModels
{
    public class SettingsViewModel : ViewModel
    {
        int adminMode;
        int selectedSpeechSegment;
        int selectedWritingSegment;
        int selectedReviewOrderSegment;
        int selectedApplePencilSegment;
        int reviewFrequency;
        string currentLessonSummary;

        double bottomSpacer;
        /// <summary>
        /// Row heights for the optional settings rows; 0 collapses a row, while visible rows use
        /// the label and segment heights.
        /// </summary>
        GridLength adminModeLabelHeight;
        GridLength adminModeSelectionHeight;
        GridLength androidAccountLabelHeight;
        GridLength androidAccountSelectionHeight;
        GridLength applePencilLabelHeight;
        GridLength applePencilSelectionHeight;
        int selectedVibrateSegment;
        int selectedFontSegment;

        /// <summary>
        /// currentLessonSummary is only stored so SendFeedbackHit can pass it to the feedback page.
        /// </summary>
        public SettingsViewModel(INavigation navigation, string currentLessonSummary) : base(navigation)
        {
            this.currentLessonSummary = currentLessonSummary;

            // AUDIOSPEED above 1 is clamped to segment 1, so 2 becomes 1 while 0 and 1 pass
            // through unchanged.
            selectedSpeechSegment = DB.Settings.AUDIOSPEED > 1 ? 1 : DB.Settings.AUDIOSPEED;
            // These assignments go to the backing fields, so no write-back or notification happens
            // during setup.
            selectedWritingSegment = DB.Settings.WRITING;
            selectedReviewOrderSegment = DB.Settings.REVIEWORDERMODE;
            selectedApplePencilSegment = DB.Settings.APPLEPENCILMODE;
            // Unlike the lines around it, this one goes through the property. The setter therefore
            // also raises notification, stores the value back into VIBRATEONWRONG and calls
            // DB.UpdateAsync.
            SelectedVibrateSegment = DB.Settings.VIBRATEONWRONG;
            // SRSFREQ is a fraction shown as a whole-number percentage and truncated by the cast:
            // 0.75 becomes 75 and 1.257 becomes 125. The setter divides by 100 to store it again.
            reviewFrequency = (int)(DB.Settings.SRSFREQ * 100);
            selectedFontSegment = DB.Settings.MAINFONT;

            // Admin mode is switched off and saved on a background task that is not awaited, while
            // the field is reset synchronously. The screen therefore opens with admin mode 0.
            Task.Run(async () =>
            {
                DB.Settings.ADMINMODE = 0;
                await DB.UpdateAsync(DB.Settings).ConfigureAwait(false);
            });
            adminMode = 0;

            // The admin mode rows start collapsed at height 0. The Android account and Apple
            // Pencil rows get the label and single-row segment heights only when they are visible.
            AdminModeLabelHeight = 0;
            AdminModeSelectionHeight = 0;
            AndroidAccountLabelHeight = IsConnectAndroidAccountVisible ? HeightPerOptionLabel : 0;
            AndroidAccountSelectionHeight = IsConnectAndroidAccountVisible ? SingleRowSegmentHeight : 0;
            ApplePencilLabelHeight = IsApplePencilModeVisible ? HeightPerOptionLabel : 0;
            ApplePencilSelectionHeight = IsApplePencilModeVisible ? SingleRowSegmentHeight : 0;

            // Computed once here; nothing in this class recomputes it after later size changes.
            CalcBottomSpacer();
        }


        public bool IsTablet => Device.Idiom == TargetIdiom.Tablet;
        /// <summary>
        /// iOS labels get the larger top margin, which feeds HeightPerOptionLabel.
        /// </summary>
        public Thickness LabelMargin => App.IsIOS ? new Thickness(10, 8, 0, 0) : new Thickness(10, 4, 0, 0);
        public int SingleRowSegmentHeight => App.IsIOS ? 34 : 40;
        public int DoubleRowSegmentHeight => App.IsIOS ? 50 : 60;
        public double BottomSpacer
        {
            get => bottomSpacer;
            // The property name is passed explicitly, and broadcast false means only
            // PropertyChanged is raised, with no Messenger message.
            set => Set(ref bottomSpacer, value, false, "BottomSpacer");
        }

        /// <summary>
        /// Fills the leftover vertical space below the settings list. On an iOS phone with both
        /// optional rows hidden, the body is 686; adding top 20 and summary 42 gives 748. With a
        /// 900-high page, 748 + 20 fits, so the spacer is 900 - 748 = 152, which exceeds 20 + 40
        /// and drops by 40 to 112. With a 760-high page, 768 does not fit and the spacer is the
        /// minimum of 20.
        /// </summary>
        void CalcBottomSpacer()
        {
            // Until the main page has been laid out, Xamarin.Forms reports Height as -1, which
            // sends the code into the first branch and gives the minimum spacer.
            double availHeight = Application.Current.MainPage.Height;

            int topSpacer = IsTablet ? 60 : 20;
            // 6 + 30 + 6 = 42.
            int lessonSummaryHeight = 6 + 30 + 6;
            int levelProgressHeight = 0;
            int fixedHeight = topSpacer + lessonSummaryHeight + levelProgressHeight + CalcBodyHeight();

            int bottomSpacerAtLeast = IsTablet ? 60 : 20;
            int indicatorHeight = 40;

            if (fixedHeight + bottomSpacerAtLeast > availHeight)
            {
                BottomSpacer = bottomSpacerAtLeast;
                return;
            }

            BottomSpacer = availHeight - fixedHeight;
            // The 40-unit indicator allowance is taken off only while the spacer stays above the
            // minimum plus that allowance.
            if (BottomSpacer > bottomSpacerAtLeast + indicatorHeight)
                BottomSpacer -= indicatorHeight;
        }
        /// <summary>
        /// Estimates the body height by adding a label height and a control height for each row. A
        /// row added to or removed from the screen needs the same change here, or BottomSpacer
        /// comes out wrong.
        /// </summary>
        int CalcBodyHeight()
        {
            int height = 0;

            // The extra 44 applies only on iOS phones.
            height += App.IsIOS && !IsTablet ? 44 : 0;

            // Vibrate
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            //Android preferences
            if (IsConnectAndroidAccountVisible)
            {
                height += HeightPerOptionLabel;
                // The Android account row uses a fixed 45 instead of SingleRowSegmentHeight.
                height += 45;
            }

            // Speech Rate
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            // Reset writing
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            //Reset review order
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            // Apple Pencil mode
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            //Apple pencil preferences
            if (IsApplePencilModeVisible)
            {
                height += HeightPerOptionLabel;
                height += SingleRowSegmentHeight;
            }

            //Debug mode
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            //Font
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            // Reset reviewFrequency
            height += HeightPerOptionLabel;
            height += SingleRowSegmentHeight;

            //Send feedback button
            height += 55;
            //Game Center button
            height += 55;
            //Spacer
            height += 20;

            return height;
        }

        /// <summary>
        /// 22 plus the label's vertical margins: 22 + 8 + 0 = 30 on iOS and 22 + 4 + 0 = 26
        /// elsewhere.
        /// </summary>
        int HeightPerOptionLabel => 22 + (int)(LabelMargin.Top + LabelMargin.Bottom);

        #region Commands

        public GridLength AdminModeLabelHeight
        {
            get => adminModeLabelHeight;

            set
            {
                adminModeLabelHeight = value;
                Set(ref adminModeLabelHeight, value, false, "AdminModeLabelHeight");
            }
        }
        public GridLength AdminModeSelectionHeight
        {
            get => adminModeSelectionHeight;

            set
            {
                adminModeSelectionHeight = value;
                Set(ref adminModeSelectionHeight, value, false, "AdminModeSelectionHeight");
            }
        }
        public GridLength AndroidAccountLabelHeight
        {
            get => androidAccountLabelHeight;

            set
            {
                androidAccountLabelHeight = value;
                Set(ref androidAccountLabelHeight, value, false, "AndroidAccountLabelHeight");
            }
        }
        public GridLength AndroidAccountSelectionHeight
        {
            get => androidAccountSelectionHeight;

            set
            {
                androidAccountSelectionHeight = value;
                Set(ref androidAccountSelectionHeight, value, false, "AndroidAccountSelectionHeight");
            }
        }
        public GridLength ApplePencilLabelHeight
        {
            get => applePencilLabelHeight;

            set
            {
                applePencilLabelHeight = value;
                Set(ref applePencilLabelHeight, value, false, "ApplePencilLabelHeight");
            }
        }
        public GridLength ApplePencilSelectionHeight
        {
            get => applePencilSelectionHeight;

            set
            {
                applePencilSelectionHeight = value;
                Set(ref applePencilSelectionHeight, value, false, "ApplePencilSelectionHeight");
            }
        }

        /// <summary>
        /// Each selection setter saves the whole DB.Settings object with DB.UpdateAsync without
        /// awaiting it, so the setter returns before the save completes.
        /// </summary>
        public int SelectedVibrateSegment
        {
            get => selectedVibrateSegment;

            set
            {
                Set(ref selectedVibrateSegment, value, false, "SelectedVibrateSegment");
                DB.Settings.VIBRATEONWRONG = selectedVibrateSegment;
                DB.UpdateAsync(DB.Settings);
            }
        }
        public int SelectedApplePencilSegment
        {
            get => selectedApplePencilSegment;

            set
            {
                Set(ref selectedApplePencilSegment, value, false, "SelectedApplePencilSegment");
                DB.Settings.APPLEPENCILMODE = selectedApplePencilSegment;
                DB.UpdateAsync(DB.Settings);
            }
        }
        public int SelectedSpeechSegment
        {
            get => selectedSpeechSegment;

            set
            {
                Set(ref selectedSpeechSegment, value, false, "SelectedSpeechSegment");
                DB.Settings.AUDIOSPEED = selectedSpeechSegment;
                DB.UpdateAsync(DB.Settings);
            }
        }
        public int SelectedWritingSegment
        {
            get => selectedWritingSegment;

            set
            {
                // Writing, review order, font, review frequency and admin mode also call
                // DB.RaiseSettingsChangedEvent; vibrate, Apple Pencil and speech only save.
                Set(ref selectedWritingSegment, value, false, "SelectedWritingSegment");
                DB.Settings.WRITING = selectedWritingSegment;
                DB.UpdateAsync(DB.Settings);
                DB.RaiseSettingsChangedEvent();
            }
        }
        public int SelectedReviewOrderSegment
        {
            get => selectedReviewOrderSegment;

            set
            {
                Set(ref selectedReviewOrderSegment, value, false, "SelectedReviewOrderSegment");
                DB.Settings.REVIEWORDERMODE = selectedReviewOrderSegment;
                DB.UpdateAsync(DB.Settings);
                DB.RaiseSettingsChangedEvent();
            }
        }
        public int SelectedFontSegment
        {
            get => selectedFontSegment;

            set
            {
                Set(ref selectedFontSegment, value, false, "SelectedFontSegment");
                DB.Settings.MAINFONT = selectedFontSegment;
                DB.UpdateAsync(DB.Settings);
                DB.RaiseSettingsChangedEvent();
                // Every base ViewModel subscribes to this event in its constructor and answers it
                // by raising KanjiFont and KanaFont changes.
                App.RaiseFontChangedEvent();
            }
        }
        public int ReviewFrequency
        {
            get => reviewFrequency;
            set
            {
                Set(ref reviewFrequency, value, false, "ReviewFrequency");
                // Dividing by 100f turns the percentage back into a fraction, so 75 is stored as
                // 0.75.
                DB.Settings.SRSFREQ = reviewFrequency / 100f;
                DB.UpdateAsync(DB.Settings);
                DB.RaiseSettingsChangedEvent();
            }
        }
        public int AdminModeSegment
        {
            get => adminMode;

            set
            {
                Set(ref adminMode, value, false, "AdminModeSegment");
                DB.Settings.ADMINMODE = adminMode;
                // Choosing 1 also sets PURCH1 through PURCH6 to 1 before saving; choosing 0 leaves
                // them as they are.
                if (adminMode == 1)
                {
                    DB.Settings.PURCH1 = 1;
                    DB.Settings.PURCH2 = 1;
                    DB.Settings.PURCH3 = 1;
                    DB.Settings.PURCH4 = 1;
                    DB.Settings.PURCH5 = 1;
                    DB.Settings.PURCH6 = 1;
                }
                DB.UpdateAsync(DB.Settings);
                DB.RaiseSettingsChangedEvent();
            }
        }
        public bool IsDebugMode => App.Debug;
        /// <summary>
        /// The Android row appears only on Android, and only while DB.Settings.USERID is exactly
        /// "NA".
        /// </summary>
        public bool IsConnectAndroidAccountVisible => App.DeviceType == DeviceType.And && DB.Settings.USERID == "NA";
        /// <summary>
        /// The Apple Pencil row needs both an Apple device and the tablet idiom.
        /// </summary>
        public bool IsApplePencilModeVisible => App.DeviceType == DeviceType.Apple && IsTablet;
        public ICommand ConnectAndroidAccount => new Command(async () =>
        {
            await DB.RequestAndroidUniqueID().ConfigureAwait(false);
        });
        public ICommand SendFeedbackHit => new Command(async () =>
        {
            // Hands the summary received by the constructor to the feedback page.
            await Navigation.PushAsync(new SettingsSendFeedbackPage(currentLessonSummary), false).ConfigureAwait(false);
        });
        public ICommand ResetButtonHit => new Command(async () =>
        {
            await Navigation.PushAsync(new ResetDataPage(), false).ConfigureAwait(false);
        });
        #endregion
    }
}
