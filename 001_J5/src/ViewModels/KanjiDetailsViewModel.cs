/*
 * Loads details for one kanji on a background task. It reads the CORDS and RELS strings of the
 * first word with that kanji and turns every word whose kanji text contains it into a reading row
 * with its lesson group. Results are applied on the main thread, where the drawing view is shown
 * only when both strings are non-empty and the plain label is shown otherwise.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Extensions;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace J5.ViewModels
{
	public class KanjiDetailsViewModel : ViewModel
	{
		string cords;
		string rels;
		bool isDrawingViewVisible;
		bool resetDrawingFlipFlop;

		public KanjiDetailsViewModel(INavigation navigation, string kj) : base(navigation)
		{
			KanjiChar = kj;
			// The constructor returns before the queries finish, so RowDatas starts empty and
			// fills in later.
			Task.Run(async () =>
			{
				var kjWord = await DB.GetFirstSingleKjWithKj(kj).ConfigureAwait(false);
				var groups = await DB.GetAllGroups().ConfigureAwait(false);
				var rows = (await DB.GetAllWordsInOrder().ConfigureAwait(false))
						   .Where(o => (o.KJ ?? "").Contains(kj))
						   .Select(o => new KanjiReadingRowData(o, kj, groups.FirstOrDefault(g => g.pk == o.G)))
						   .ToList();

				// Bound properties and the observable collection are changed only on the main
				// thread.
				Device.BeginInvokeOnMainThread(() =>
				{
					Cords = kjWord?.CORDS;
					Rels = kjWord?.RELS;
					IsDrawingViewVisible = !string.IsNullOrEmpty(Cords) && !string.IsNullOrEmpty(Rels);
					RowDatas.AddRange(rows);
				});
			});
		}

		public RangeObservableCollection<KanjiReadingRowData> RowDatas { get; } = new RangeObservableCollection<KanjiReadingRowData>();

		public string KanjiChar { get; }

		public Color DrwViewBackgroundColor => Theme.ButtonBackgroundColor;

		public bool IsKjLabelVisible => !IsDrawingViewVisible;

		public bool IsDrawingViewVisible
		{
			get => isDrawingViewVisible;
			set
			{
				Set(ref isDrawingViewVisible, value);
				// IsKjLabelVisible is derived from this value, so it needs its own change
				// notification.
				RaisePropertyChanged(nameof(IsKjLabelVisible));
			}
		}

		public string Cords
		{
			get => cords;
			set => Set(ref cords, value);
		}

		public string Rels
		{
			get => rels;
			set => Set(ref rels, value);
		}

		public bool ResetDrawingFlipFlop
		{
			get => resetDrawingFlipFlop;
			set => Set(ref resetDrawingFlipFlop, value);
		}

		public ICommand ResetDrawingButtonHit => new Command(() =>
		{
			// The value itself carries no meaning, and each toggle is just a change notification
			// that the bound view can react to.
			ResetDrawingFlipFlop = !ResetDrawingFlipFlop;
		});
	}
}
