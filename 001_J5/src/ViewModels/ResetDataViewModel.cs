/*
 * Runs a confirm-to-reset screen where the cancel button becomes the reset button once ConfirmText
 * equals "reset" in any case, which also swaps the button's text and colours. Tapping the button
 * either just pops the view, or clears all local progress columns, asks the server to reset, waits
 * a second and pops.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace J5.ViewModels {
	public class ResetDataViewModel : ViewModel {
		/// <summary>
		/// These labels also serve as the state flag: CancelHit compares the current button text
		/// with the cancel label to decide which action to take.
		/// </summary>
		string CancelButtonCancelText;
		string CancelButtonResetText;

		public ResetDataViewModel(INavigation navigation) : base(navigation) {
			CancelButtonCancelText = "Cancel";
			CancelButtonResetText = "Reset";
			CancelButtonText = CancelButtonCancelText;
			CancelButtonBackgroundColor = Color.White;
			CancelButtonTextColor = Theme.BackGroundColor;
		}

		public Color FlatRed =>  Theme.FlatRed;

		public ICommand CancelHit {
			get {
				return new Command(async () => {
					if (cancelButtonText == CancelButtonCancelText) {
						await PopView().ConfigureAwait(false);
					} else {
						// The reset runs on a background task that is not awaited; the lambda
						// returns the ResetData task, so the command returns at once.
						Task.Run(async () => {
							return ResetData();
						}).ConfigureAwait(false);
					}
				});
			}
		}

		/// <summary>
		/// Local progress is cleared before the server reset. If either step fails, the later steps
		/// never run and the page stays open.
		/// </summary>
		async Task ResetData() {
			await DeleteAllLocalProgress().ConfigureAwait(false);
			await DeleteAllServerProgress().ConfigureAwait(false);
			await Task.Delay(1000).ConfigureAwait(false);
			await PopView().ConfigureAwait(false);
		}

		async Task DeleteAllLocalProgress() {
			// Sets every cram, level, pass and next-review column plus LASTMODIFIED to NULL for
			// rows whose id is above 0, keeping the rows themselves.
			await DB.ExecuteAsync(
				"UPDATE PROG " + 
				"SET ETOK_CRAM = NULL, " +
				"ETOK_LEVEL = NULL, " +
				"GRAM_CRAM = NULL, " +
				"GRAM_LEVEL = NULL, " +
				"KTOE_CRAM = NULL, " +
				"KTOE_LEVEL = NULL, " +
				"KJTOKE_CRAM = NULL, " +
				"KJTOKE_LEVEL = NULL, " +
				"LEARNED = NULL, " +
				"NEEDSR = NULL, " +
				"TEMPR = NULL, " +
				"PN = NULL, " +
				"ETOK_NEXTR = NULL, " +
				"ETOK_PASS = NULL, " +
				"GRAM_NEXTR = NULL, " +
				"GRAM_PASS = NULL, " +
				"KTOE_NEXTR = NULL, " +
				"KTOE_PASS = NULL, " +
				"KJTOKE_NEXTR = NULL, " +
				"KJTOKE_PASS = NULL, " +
				"LASTMODIFIED = NULL " +
				"WHERE id > 0;"
			).ConfigureAwait(false);
		}

		async Task DeleteAllServerProgress() {
			await Server.ServerHelper.ResetData().ConfigureAwait(false);
		}

		string confirmText;

		public string ConfirmText {
			get {
				return confirmText;
			}

			set {
				Set(ref confirmText, value);

				// The match ignores case, so "Reset" or "RESET" also confirm. Any other text,
				// including a partial "res", restores the cancel look.
				if (confirmText.ToLower() == "reset") {
					// Treat as confirmed
					CancelButtonText = CancelButtonResetText;
					CancelButtonBackgroundColor = Theme.FlatRed;
					CancelButtonTextColor = Color.White;
				} else {
					CancelButtonText = CancelButtonCancelText;
					CancelButtonBackgroundColor = Color.White;
					CancelButtonTextColor = Theme.BackGroundColor;
				}
			}
		}

		string cancelButtonText;

		public string CancelButtonText {
			get {
				return cancelButtonText;
			}

			set {
				Set(ref cancelButtonText, value);
			}
		}

		Color cancelButtonBackgroundColor;

		public Color CancelButtonBackgroundColor {
			get {
				return cancelButtonBackgroundColor;
			}

			set {
				Set(ref cancelButtonBackgroundColor, value);
			}
		}

		Color cancelButtonTextColor;

		public Color CancelButtonTextColor {
			get {
				return cancelButtonTextColor;
			}

			set {
				Set(ref cancelButtonTextColor, value);
			}
		}
	}
}
