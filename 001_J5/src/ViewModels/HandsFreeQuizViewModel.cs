/*
 * Backs the hands-free quiz screen by holding the progress records and auto-advance flag it was
 * given and exposing safe-area insets for layout. It also pushes the hints, charts and settings
 * pages. The page supplies the completion value whenever the percent command runs, and the page is
 * told to close before navigation pops the view.
 */
using System.Collections.Generic;
using System.Windows.Input;
using J5.Model.SQLEntities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class HandsFreeQuizViewModel : ViewModel
	{
		readonly HandsFreeQuizPage page;
		readonly int level;
		int completionPercentage;

		public HandsFreeQuizViewModel(HandsFreeQuizPage page, INavigation navigation, List<Prog> progs, int level, bool autoNextMode) : base(navigation)
		{
			this.page = page;
			this.level = level;
			Progs = progs;
			AutoNextMode = autoNextMode;
		}

		public List<Prog> Progs { get; }

		public bool AutoNextMode { get; }

		public double TopSafeArea => App.TopSafeArea;

		public double BottomSafeArea => App.BottomSafeArea;

		public bool NewData => !App.OldData;

		/// <summary>
		/// Level 0 hides the hints list button, and any higher level shows it.
		/// </summary>
		public bool IsHintsListButtonVisible => level > 0;

		public int CompletionPercentage
		{
			get => completionPercentage;
			set => Set(ref completionPercentage, value);
		}

		public ICommand QuizPercentUpdatedCommand => new Command(() =>
		{
			// Scales the page's value by 100 and truncates toward zero, so 0.456 becomes 45.
			CompletionPercentage = (int)(page.GetCompletionPercent() * 100);
		});

		public ICommand HintsListButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new HintsListPage(null, level), false).ConfigureAwait(false);
		});

		public ICommand ChartsListButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new ChartsListPage(level), false).ConfigureAwait(false);
		});

		public ICommand SettingsButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new SettingsPage(string.Empty), false).ConfigureAwait(false);
		});

		public override void CodeToRunBeforePoppingView()
		{
			// Gives the page a chance to stop its own work before navigation removes it.
			page.ViewClosing();
		}
	}
}
