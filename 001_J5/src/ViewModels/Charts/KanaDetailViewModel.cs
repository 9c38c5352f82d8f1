/*
 * Backs the detail page for one kana character. It loads the kana's record from DB and plays the
 * kana's audio. The page shows a stroke drawing view when the record has both CORDS and RELS, and
 * a static view otherwise. The OK button acts as a reset: its color turns affirmative when the
 * drawing view reports completion, and back to caution when the hint hides or the drawing is
 * reset.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model.SQLEntities;
using J5.Views;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace J5.ViewModels.Charts
{
    public class KanaDetailViewModel : ViewModel
    {
	    K kanaData;
		bool isDrawViewVisible;
		bool isStaticViewVisible;
		string englishText;
		string incorrectStrokeMessage;

		public KanaDetailViewModel(INavigation navigation, string kanaChar) : base(navigation)
        {
			// Blocks on the DB lookup inside the constructor. The record's E field becomes the
			// English text, which also names the audio file.
			this.kanaData = DB.GetKana(kanaChar).GetAwaiter().GetResult();
			EnglishText = this.kanaData.E;
			HintChar = kanaChar;

			// A missing CORDS or RELS means there is no stroke data, so the static view is shown
			// and Cords and Rels stay null.
			if (string.IsNullOrEmpty(kanaData.CORDS) || string.IsNullOrEmpty(kanaData.RELS))
			{
				IsStaticViewVisible = true;
				IsDrawViewVisible = false;
			}
			else
			{
				IsStaticViewVisible = false;
				IsDrawViewVisible = true;
				Cords = kanaData.CORDS;
				Rels = kanaData.RELS;
			}

			OKButtonEnabled = true;
			PlayAndOkButtonOpacity = 1;
			OKButtonColor = Theme.CautionButtonColor;
			OKButtonText = "Reset";
		}

		public override bool IsKanaLevel()
		{
			return true;
		}

		/// <summary>
		/// Any ADMINMODE value other than 0 or 1 makes both flags false.
		/// </summary>
		public bool IsNotAdmin => DB.Settings.ADMINMODE == 0;
		public bool IsAdmin => DB.Settings.ADMINMODE == 1;

		public bool IsOkButtonVisible
		{
			get
			{
				return true;
			}
		}

		public bool DotsVisible
		{
			get
			{
				return true;
			}

		}

		public double HintOpacity
		{
			get
			{
				// A float literal widened to double.
				return 0.25f;
			}
		}

		public string EnglishFont
		{
			get
			{
				return App.EnglishFont;
			}
		}

		public string HiraFont
		{
			get
			{
				return App.KanaFont;
			}
		}

		public Color DrwViewBackgroundColor
		{
			get
			{
				return Theme.ButtonBackgroundColor;
			}
		}

		public bool IsDrawViewVisible
		{
			set => Set(ref isDrawViewVisible, value);
			get => isDrawViewVisible;
		}

		public bool IsStaticViewVisible
		{
			set => Set(ref isStaticViewVisible, value);
			get => isStaticViewVisible;
		}

		public string EnglishText
		{
			set => Set(ref englishText, value);
			get => englishText;
		}

		string hintChar;
		public string HintChar
		{
			set => Set(ref hintChar, value);
			get => hintChar;
		}

		string cords;
		public string Cords
		{
			set => Set(ref cords, value);
			get => cords;
		}

		string rels;
		public string Rels
		{
			set => Set(ref rels, value);
			get => rels;
		}

		bool oKButtonEnabled;
		public bool OKButtonEnabled
		{
			set => Set(ref oKButtonEnabled, value);
			get => oKButtonEnabled;
		}

		double playAndOkButtonOpacity;
		public double PlayAndOkButtonOpacity
		{
			set => Set(ref playAndOkButtonOpacity, value);
			get => playAndOkButtonOpacity;
		}

		string oKButtonText;
		public string OKButtonText
		{
			set => Set(ref oKButtonText, value);
			get => oKButtonText;
		}

		Color oKButtonColor;
		public Color OKButtonColor
		{
			set => Set(ref oKButtonColor, value);
			get => oKButtonColor;
		}

		/// <summary>
		/// Only changes to this value matter. OkButtonHit and SaveCordsCommand flip it so that each
		/// use produces a new value.
		/// </summary>
		bool resetDrawingFlipFlop;
		public bool ResetDrawingFlipFlop
		{
			set => Set(ref resetDrawingFlipFlop, value);
			get => resetDrawingFlipFlop;
		}

		bool correctFirstTime;
		public bool CorrectFirstTime
		{
			set => Set(ref correctFirstTime, value);
			get => correctFirstTime;
		}

		private void AudioFinished(object sender, EventArgs args)
		{
			// Unsubscribes itself so that one play re-enables the OK button once. PlayButtonHit
			// subscribes again on each press.
			App.AudioPlayer.audioFinished -= AudioFinished;
			Task.Run(() =>
			{
				OKButtonEnabled = true;
				PlayAndOkButtonOpacity = 1f;
			});
		}

		public ICommand PlayButtonHit
		{
			get
			{
				return new Command(async () =>
				{
					// The OK button stays disabled at half opacity until AudioFinished runs.
					OKButtonEnabled = false;
					PlayAndOkButtonOpacity = 0.5f;
					App.AudioPlayer.audioFinished += AudioFinished;

					// Builds the path from the English text, so "ka" gives "Kana/ka.mp3". The text
					// "do" maps to "domp3", which gives "Kana/domp3.mp3".
					var playChar = EnglishText == "do" ? "domp3" : EnglishText;
					var audioFile = "Kana/" + playChar + ".mp3";
					var canPlayMp3 = App.AudioPlayer.CanPlayMp3(audioFile);
					if (canPlayMp3)
					{
						App.AudioPlayer.PlayMp3(audioFile);
					}
				});
			}
		}

		public ICommand DrawViewFullyDone
		{
			get
			{
				return new Command(async () =>
				{
					OKButtonColor = Theme.AffirmativeButtonColor;
				});
			}
		}

		public ICommand DrawViewDone
		{
			get
			{
				return new Command(() =>
				{
					// A drawing finished while an incorrect-stroke message is set leaves the
					// button in the caution color.
					if (string.IsNullOrEmpty(IncorrectStrokeMessage))
						OKButtonColor = Theme.AffirmativeButtonColor;
				});
			}
		}

		public ICommand DrawViewHideHint
		{
			get
			{
				return new Command(() =>
				{
					OKButtonColor = Theme.CautionButtonColor;
				});
			}
		}

		public string IncorrectStrokeMessage
		{
			set => Set(ref incorrectStrokeMessage, value);
			get => incorrectStrokeMessage;
		}

		public ICommand SettingsButtonHit
		{
			get
			{
				return new Command(async () =>
				{
					await Navigation.PushAsync(new SettingsPage(string.Empty), false).ConfigureAwait(false);
				});
			}
		}

		public ICommand OkButtonHit
		{
			get
			{
				return new Command(async () =>
				{

					// Returns the button to caution and resets the drawing.
					OKButtonColor = Theme.CautionButtonColor;
					ResetDrawingFlipFlop = !ResetDrawingFlipFlop;
				});
			}
		}

		public ICommand SaveCordsCommand
		{
			get
			{
				return new Command(async () =>
				{
					// Prints the current Cords to the console and then clears the drawing. The
					// command waits for this background task before it ends.
					Task.Run(async () => {
						System.Console.WriteLine(Cords);
						ResetDrawingFlipFlop = !ResetDrawingFlipFlop;
					}).GetAwaiter().GetResult();
				});
			}
		}
	}
}
