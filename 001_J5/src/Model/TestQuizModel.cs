/*
 * Shows a single test question for a word group and ends the quiz on the first answer. Initialize
 * loads the group's words, picks a question view for the mode using the first word, and raises
 * ViewLoaded; groups with fewer than two words are marked complete with no view. Most other
 * overrides are no-ops.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using J5.Views.QuizViews;
using Xamarin.Forms;

namespace J5.Model
{
	public class TestQuizModel : QuizModel, IQuestionViewDelegate
	{
		int groupId;
		List<W> words;
		QuizMode mode;
		HintVisibility hintVisibility;

		/// <summary>
		/// The two-argument constructor leaves hintVisibility at its default value.
		/// </summary>
		public TestQuizModel(int groupId, QuizMode mode, HintVisibility hintVisibility)
		{
			this.groupId = groupId;
			this.mode = mode;
			this.hintVisibility = hintVisibility;
		}

		public TestQuizModel(int groupId, QuizMode mode)
		{
			this.groupId = groupId;
			this.mode = mode;
		}

		public override event System.EventHandler<System.EventArgs> QuizDone;
		public override event System.EventHandler<System.EventArgs> InstructionUpdated;
		public override event System.EventHandler<System.EventArgs> ViewLoaded;
		public override event System.EventHandler<System.EventArgs> InstructionImageChanged;

		public override void ShowInstructionImage(string instructionText, string instructionImage) { }
		public override void InstructionImageClosed() { }
		public override void SegueToReadingsPage(string kj) { }

		public override async Task Initialize()
		{
			words = await DB.GetWords(groupId).ConfigureAwait(false);

			// Returns before any view is built and without raising ViewLoaded.
			if(words.Count < 2)
			{
				CompletionPercentage = 100;
				return;
			}

			// Set to 20 while the single question is shown.
			CompletionPercentage = 20;

			switch(mode)
			{
				case QuizMode.KjSelectE:
				case QuizMode.EToDraw:
					QuestionContent = new KjWideButtonView(this, words[0], mode, true);
					break;

				case QuizMode.KjDraw:
				case QuizMode.EToKjDraw:
				case QuizMode.KjKeyboard:
				case QuizMode.EToKjKeyboard:
					QuestionContent = new KjDrawView(this, words[0], mode, hintVisibility, true);
					break;

				// Modes not listed leave QuestionContent unset, but ViewLoaded is still raised.
				default:
					break;
			}

			RaiseViewLoaded();
		}

		public override void RaiseViewLoaded()
		{
			ViewLoaded?.Invoke(this, new System.EventArgs());
		}

		/// <summary>
		/// The grade is ignored; any answer finishes the quiz.
		/// </summary>
		public override void QuestionAnswered(bool correctly)
		{
			QuizDone?.Invoke(this, new System.EventArgs());
		}

		public override void SetInstructionText(string instruction)
		{
			Instruction = instruction;
			InstructionUpdated?.Invoke(this, new System.EventArgs());
		}

		public override void SetProgress()
		{
		}

		public override string CurrentLessonSummary()
		{
			return string.Empty;
		}

		public override void ShowReportIssueView(string quizSummary, string errorMessage)
		{
		}

		public override void OverrideAnswerCountAsCorrect()
		{
		}

		public override void OverrideAnswerCountAsIncorrect()
		{
		}
	}
}
