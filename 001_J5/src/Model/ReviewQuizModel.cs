/*
 * Runs a review quiz over words whose review dates have passed, one question at a time, in up to
 * two queues. The constructor sorts each due direction of each word into group 1 or group 2 by the
 * review order setting, then schedules LoadNext on the main thread. Each answer goes to
 * QuestionAnswered, which may flip the grade by a one-shot override, removes the item only if
 * correct, saves progress and loads the next. LoadNext drains group 1 before group 2, and raises
 * QuizDone and starts a server sync when both are empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using J5.Server;
using J5.Utilities;
using J5.ViewModels;

namespace J5.Model
{
	public class ReviewQuizModel : QuizModel, IQuestionViewDelegate
	{
		/// <summary>
		/// The item on screen; QuestionAnswered removes and grades this exact object, and the
		/// picker uses it to avoid repeating a question.
		/// </summary>
		ReviewData currentReviewData;
		List<ReviewData> reviewDatasGroup1 = new List<ReviewData>();
		List<ReviewData> fallBackList = new List<ReviewData>();
		List<ReviewData> reviewDatasGroup2 = new List<ReviewData>();
		/// <summary>
		/// Item count at construction, the fixed base for SetProgress.
		/// </summary>
		int originalCount;
		System.Random random;
		string currentLessonSummary;
		QuizViewModel quizViewModel;

		/// <summary>
		/// Set by the override methods, consumed and reset to None by the next QuestionAnswered.
		/// </summary>
		OverrideAnswerGradeType overrideAnswerGradeType;

		public override event System.EventHandler<System.EventArgs> QuizDone;
		public override event System.EventHandler<System.EventArgs> InstructionUpdated;
		public override event System.EventHandler<System.EventArgs> ViewLoaded;
		public override event System.EventHandler<System.EventArgs> InstructionImageChanged;

		public ReviewQuizModel(QuizViewModel quizViewModel, List<W> words, bool addEToKOnlyOfEach)
		{
			this.quizViewModel = quizViewModel;
			random = new System.Random();

			var minDate = new System.DateTime(2000, 1, 1);
			// In this mode every word is queued once as an E->K item in group 2, without checking
			// review dates.
			if(addEToKOnlyOfEach) { words.ForEach((o) => { var prog = DB.GetProg(o).GetAwaiter().GetResult();  reviewDatasGroup2.Add(new ReviewData(o, true)); });
			}
			else {
				words.ForEach((o) => 
			{
				var prog = DB.GetProg(o).GetAwaiter().GetResult();
				// A date must be in the past and later than 2000-01-01 to count as due; earlier
				// dates are treated as unset.
				if(prog.ETOK_NEXTR < System.DateTime.Now && prog.ETOK_NEXTR > minDate)
				{
					// Mode 0 puts E->K in group 2 and K->E in group 1, mode 1 the reverse, and
					// mode 2 puts both in group 1; other values queue nothing.
					if(DB.Settings.REVIEWORDERMODE == 0)
					{
						reviewDatasGroup2.Add(new ReviewData(o, true));
					}
					else if(DB.Settings.REVIEWORDERMODE == 1) // E->K first
					{
						fallBackList.Add(new ReviewData(o, true));
						reviewDatasGroup1.Add(new ReviewData(o, true));
					}
					else if(DB.Settings.REVIEWORDERMODE == 2)
					{
						fallBackList.Add(new ReviewData(o, true));
						reviewDatasGroup1.Add(new ReviewData(o, true));
					}
				}
				if(prog.KTOE_NEXTR < System.DateTime.Now && prog.KTOE_NEXTR > minDate)
				{
					if(DB.Settings.REVIEWORDERMODE == 0)
					{
						fallBackList.Add(new ReviewData(o, false));
						reviewDatasGroup1.Add(new ReviewData(o, false));
					}
					else if(DB.Settings.REVIEWORDERMODE == 1) // E->K first
					{
						reviewDatasGroup2.Add(new ReviewData(o, false));
					}
					else if(DB.Settings.REVIEWORDERMODE == 2)
					{
						fallBackList.Add(new ReviewData(o, false));
						reviewDatasGroup1.Add(new ReviewData(o, false));
					}
				}
			});
			}

			// A word due in both directions counts twice.
			originalCount = reviewDatasGroup1.Count + reviewDatasGroup2.Count;

			// LoadNext is deferred to the main thread.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
			{
				LoadNext();
			});
		}

		public override void ShowInstructionImage(string instructionText, string instructionImage) { }
		public override void InstructionImageClosed() {}
		public override void SegueToReadingsPage(string kj) {	}
		public override void ShowReportIssueView(string quizSummary, string errorString) { quizViewModel?.ShowReportIssueView(quizSummary, errorString);}
		public override void OverrideAnswerCountAsCorrect() { overrideAnswerGradeType = OverrideAnswerGradeType.SetAsCorrect; }
		public override void OverrideAnswerCountAsIncorrect() { overrideAnswerGradeType = OverrideAnswerGradeType.SetAsIncorrect; }

		public override void RaiseViewLoaded()
		{
			ViewLoaded?.Invoke(this, new System.EventArgs());
		}

		/// <summary>
		/// An override only flips a grade that disagrees with it, e.g. SetAsCorrect turns false
		/// into true, and then clears either way.
		/// </summary>
		public override void QuestionAnswered(bool correctly)
		{
			if(correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsIncorrect)
			{
				correctly = false;
			}
			else if(!correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsCorrect)
			{
				correctly = true;
			}
			overrideAnswerGradeType = OverrideAnswerGradeType.None;

			// A wrong answer keeps the item in its group, so it is asked again until answered
			// correctly.
			if (correctly)
			{
				reviewDatasGroup1.Remove(currentReviewData);
				reviewDatasGroup2.Remove(currentReviewData);
			}

			// Don't forget here.  Unfortunate naming conventions
			ProgressModel.SetProgressForW(currentReviewData.W, correctly, currentReviewData.EToK).GetAwaiter().GetResult();

			LoadNext();
		}

		public override void SetInstructionText(string instruction)
		{
			Instruction = instruction;
			InstructionUpdated?.Invoke(this, new System.EventArgs());
		}

		public override string CurrentLessonSummary()
		{
			return currentLessonSummary;
		}

		public override async Task Initialize()
		{
		}

		/// <summary>
		/// Example: 10 items at start and 4 left gives (10-4)/10*100 = 60.
		/// </summary>
		public override void SetProgress()
		{
			var currentCount = reviewDatasGroup1.Count + reviewDatasGroup2.Count;
			CompletionPercentage = (int)(((originalCount - currentCount) * 1.0 / originalCount) * 100);
		}

		void LoadNext()
		{
			if (!reviewDatasGroup1.Any() && !reviewDatasGroup2.Any())
			{
				QuizDone?.Invoke(this, new System.EventArgs());
				ServerProgressHelper.SyncFireAndForget();
				return;
			}

			if (reviewDatasGroup1.Count > 0)
			{
				SetNextReviewDataThatIsNotLastReviewed(reviewDatasGroup1, true);
			}
			else if (reviewDatasGroup2.Count > 0)
			{
				SetNextReviewDataThatIsNotLastReviewed(reviewDatasGroup2, false);
			}

			// E->K items use drawing when WRITING is 1 and keyboard otherwise; K->E items always
			// use KjToKToE.
			var loadModeInt = currentReviewData.EToK ? (DB.Settings.WRITING == 1 ? (int)QuizMode.KjDraw : (int)QuizMode.KjKeyboard) : (int)QuizMode.KjToKToE;

			SetDataForMode(currentReviewData.W, (QuizMode)(loadModeInt), 20, false);
			// Summary reads "Review KJ|KShow Mode", e.g. for a drawing question the mode text is
			// KjDraw.
			currentLessonSummary = string.Format("Review {0}|{1} {2}", currentReviewData.W.KJ, currentReviewData.W.KShow, (QuizMode)(loadModeInt));
		}

		/// <summary>
		/// Picks a random item from list other than the current one where it can; in the one-item
		/// case, if that item is the current one the filter leaves nothing and the same item is
		/// asked again.
		/// </summary>
		void SetNextReviewDataThatIsNotLastReviewed(List<ReviewData> list, bool firstGroup)
		{
			if(list.Count == 1)
			{
				if(list[0] == currentReviewData)
				{
					var filteredOutList = list.Where(o => o != currentReviewData).ToList();
					if(filteredOutList.Count > 0)
					{
						currentReviewData = filteredOutList[random.Next(filteredOutList.Count)];
					}
				}
				else
				{
					currentReviewData = list[0];
				}
			}
			else
			{
				var newList = list;
				
				// In the JE_first order, group 1 is narrowed to E->K items flagged FIRSTSINGLEKJ
				// == 1 while any remain.
				if(firstGroup && DB.Settings.REVIEWORDERMODE == (int)ReviewType.JE_first)
				{
					if(list.Any(o => o.EToK && o.W.FIRSTSINGLEKJ == 1)) { newList = list.Where(o => o.EToK && o.W.FIRSTSINGLEKJ == 1).ToList(); }
				}

				// Up to 10 random draws try to land on a different item than the last one asked.
				var maxRetry = 0;
				var nextData = currentReviewData;
				while (maxRetry < 10 && nextData == currentReviewData)
				{
					nextData = newList[random.Next(newList.Count)];
					maxRetry++;
				}

				// This also holds when the tenth draw succeeded; then the loop below does not run
				// because nextData already differs. Otherwise up to 10 more draws come from the
				// full list, and if all fail the current item repeats.
				if(maxRetry == 10)
				{
					maxRetry = 0;
					while (maxRetry < 10 && nextData == currentReviewData)
					{
						nextData = list[random.Next(list.Count)];
						maxRetry++;
					}
				}

				currentReviewData = nextData;
			}
		}
	}

	/// <summary>
	/// One queued review question: a word or grammar item plus direction. The Prog-based
	/// constructors also record the progress row, its type and a snapshot of it.
	/// </summary>
	public class ReviewData
	{
		public W W;
		public bool EToK;
		public Prog prog;
		/// <summary>
		/// A separate Prog instance filled at construction with the id, cloud id and both
		/// directions' level, pass and next-review fields.
		/// </summary>
		public Prog backupProg;
		public Gr Grammar;
		public ProgType ProgType;
		public bool AnsweredIncorrectly;
		public bool MissedQuestion;
		public string description;

		public ReviewData(W w, bool eToK)
		{
			W = w;
			EToK = eToK;
		}

		/// <summary>
		/// Looks the word up with a blocking call; if none is found W is null and the description
		/// starts with an empty name.
		/// </summary>
		public ReviewData(Prog prog, bool eToK, List<Prog> allProgs, List<W> allWords, bool isConj) : this(prog, eToK)
		{
			W = DB.GetWord(prog, allProgs, allWords).GetAwaiter().GetResult();
			description = $"{W?.JShow} {(eToK ? "EToK" : "KToE")}";
		}

		public ReviewData(Prog prog, Gr gram, bool eToK) : this(prog, eToK)
		{
			Grammar = gram;
			description = $"{gram.title} {(eToK ? "EToK" : "KToE")}";
		}

		/// <summary>
		/// Shared by the Prog-based constructors, so prog must be non-null.
		/// </summary>
		ReviewData(Prog prog, bool eToK)
		{
			this.prog = prog;
			EToK = eToK;
			ProgType = prog.GetProgType();
			backupProg = new Prog
			{
				id = prog.id,
				CLOUDUNID = prog.CLOUDUNID,
				ETOK_LEVEL = prog.ETOK_LEVEL,
				ETOK_PASS = prog.ETOK_PASS,
				ETOK_NEXTR = prog.ETOK_NEXTR,
				KTOE_LEVEL = prog.KTOE_LEVEL,
				KTOE_PASS = prog.KTOE_PASS,
				KTOE_NEXTR = prog.KTOE_NEXTR
			};
		}
	}
}
