/*
 * Drives a quiz screen by wrapping one QuizModel, picked by which constructor is called, and
 * copying the model's events into bindable properties. Every constructor builds the model,
 * subscribes to its events, and then starts model initialization on a background task, so the
 * handlers are attached before initialization runs. Question loads update the completion text and
 * the content view. Instruction-image and hint events show or hide overlays, which the
 * InstructionDone and HintDone commands close and report back to the model. When the quiz finishes
 * or the view is popped, the linked lesson-select or custom-review view model is asked to refresh.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model;
using J5.Server;
using J5.Utilities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels {
	public class QuizViewModel : ViewModel, IIssueReportedDelegate {
		QuizModel model;
		string completionPercentage;
		string instructions;
		bool cramMode;
		bool pastDueReviewMode;
		View questionContent;
		LessonSelectViewModel lessonSelectViewModel;
		CustomReviewViewModel customReviewViewModel;

		public double TopSafeArea => App.TopSafeArea;

		public double BottomSafeArea => App.BottomSafeArea;

		bool instructionImageViewVisible;
		string instructionImageName;
		string instructionImageText;
		bool hintViewVisible;
		string hintTitle;
		string hintData;

		/// <summary>
		/// Generic entry point: it always uses TestQuizModel with the given mode and hint
		/// visibility, and it keeps no lesson-select or review view model to refresh when done.
		/// </summary>
		public QuizViewModel(INavigation navigation, int groupId, QuizMode mode, QuizViewModels.HintVisibility hintVisibility = QuizViewModels.HintVisibility.Show) : base(navigation) {
			model = new TestQuizModel(groupId, mode, hintVisibility);
			SubscribeToEvents();
			Initialize();
		}

		/// <summary>
		/// The group is loaded synchronously, blocking the caller. A note containing "::" takes
		/// priority over gType, so even a "gram" group with such a note becomes a
		/// ConjCramQuizModel. Types matching none of the checks fall back to WordCramQuizModel.
		/// </summary>
		public QuizViewModel(LessonSelectViewModel lessonSelectViewModel, INavigation navigation, int groupId) : base(navigation) {
			this.lessonSelectViewModel = lessonSelectViewModel;
			var group = DB.GetGroupWithPk(groupId).GetAwaiter().GetResult();
			model = group.note?.Contains("::") == true ? new ConjCramQuizModel(group)
				: group.gType == "gram" ? new GramCramQuizModel(DB.GetGrammar(group.gr).GetAwaiter().GetResult())
				: group.gType == "kana" ? new KanaCramQuizModel(groupId)
				: (QuizModel)new WordCramQuizModel(this, groupId);
			// App.RequestReviewOnce is hooked only for cram quizzes started from lesson selection.
			model.QuizDone += (sender, args) => App.RequestReviewOnce();
			SubscribeToEvents();
			Initialize();
		}

		/// <summary>
		/// A custom review always runs non-cram and in past-due mode, so finishing it adds a minute
		/// to past-due progress.
		/// </summary>
		public QuizViewModel(CustomReviewViewModel customReviewViewModel, INavigation navigation, List<J5.Model.SQLEntities.W> ws) : base(navigation) {
			this.customReviewViewModel = customReviewViewModel;
			model = new ReviewQuizModel(this, ws, true);
			cramMode = false;
			pastDueReviewMode = true;
			SubscribeToEvents();
			Initialize();
		}

		/// <summary>
		/// cramMode and pastDueReviewMode are always opposite here, so a cram review skips the
		/// past-due minute adjustment when it finishes.
		/// </summary>
		public QuizViewModel(LessonSelectViewModel lessonSelectViewModel, INavigation navigation, List<J5.Model.SQLEntities.W> ws, bool cramMode) : base(navigation) {
			this.lessonSelectViewModel = lessonSelectViewModel;
			model = new ReviewQuizModel(this, ws, cramMode);
			this.cramMode = cramMode;
			pastDueReviewMode = !cramMode;
			SubscribeToEvents();
			Initialize();
		}

		public QuizViewModel(LessonSelectViewModel lessonSelectViewModel, INavigation navigation) : base(navigation) {
			this.lessonSelectViewModel = lessonSelectViewModel;
			model = new EndlessQuizModel(this);
			SubscribeToEvents();
			Initialize();
		}

		void SubscribeToEvents() {
			model.ViewLoaded += QuestionViewLoaded;
			model.QuizDone += QuizDone;
			model.InstructionUpdated += InstructionUpdated;
			model.InstructionImageChanged += InstructionImageChanged;
			model.HintChanged += HintChanged;
		}

		/// <summary>
		/// Moves navigation onto the main thread so this can be called from model code running on
		/// background tasks.
		/// </summary>
		public void SequeToKanjiDetailsPage(string kj) {
			Device.BeginInvokeOnMainThread(async () => {
				await Navigation.PushAsync(new KanjiReadingsPage(kj), false).ConfigureAwait(false);
			});
		}

		public string CompletionPercentage {
			get {
				return completionPercentage;
			}

			set {
				Set(ref completionPercentage, value);
			}
		}

		public string Instructions {
			get {
				return instructions;
			}

			set {
				Set(ref instructions, value);
			}
		}

		public View QuestionContent {
			get {
				return questionContent;
			}

			set {
				Set(ref questionContent, value);
			}
		}

		/// <summary>
		/// This is fire-and-forget: the constructor returns before the model is ready, and
		/// exceptions from model.Initialize are not observed here. The UI properties fill in only
		/// when ViewLoaded fires.
		/// </summary>
		void Initialize() {
			Task.Run(async () => {
				await model.Initialize().ConfigureAwait(false);
			});
		}

		/// <summary>
		/// A new Command is built on each get, and the settings page receives the lesson summary as
		/// it stands when tapped.
		/// </summary>
		public ICommand SettingsButtonHit {
			get {
				return new Command(async () => {
					await Navigation.PushAsync(new SettingsPage(model.CurrentLessonSummary()), false).ConfigureAwait(false);
				});
			}
		}

		void QuestionViewLoaded(object sender, EventArgs args) {
			CompletionPercentage = model.CompletionPercentage.ToString();
			QuestionContent = model.QuestionContent;
		}

		/// <summary>
		/// The past-due adjustment finishes synchronously before the refreshes start, so
		/// review-status checks begin after the times have moved. Only one of the two linked view
		/// models is set by any constructor, and the null-conditional calls skip the other.
		/// </summary>
		void QuizDone(object sender, EventArgs args) {
			if (pastDueReviewMode) {
				// Add a min. so that the words will not show past due today
				// because sometimes it is just a couple of minutes past due.
				DB.AddAMinuteToAllPastDueProgs().GetAwaiter().GetResult();
			}

			lessonSelectViewModel?.CheckReviewStatusFireAndForget();
			lessonSelectViewModel?.CheckProgressDataFireAndForget();
			customReviewViewModel?.LoadData(null);
			PopView().Forget();
		}

		/// <summary>
		/// This is the back-button path. Unlike QuizDone, it also starts a server progress sync and
		/// runs the model's close-time code, but it does not apply the past-due minute.
		/// </summary>
		public override void CodeToRunBeforePoppingView() {
			lessonSelectViewModel?.CheckReviewStatusFireAndForget();
			lessonSelectViewModel?.CheckProgressDataFireAndForget();
			customReviewViewModel?.LoadData(null);
			ServerProgressHelper.SyncFireAndForget();
			model.RunCodeBeforeQuizIsClosedViaBackButton();
		}

		void InstructionUpdated(object sender, EventArgs args) {
			Instructions = model.Instruction;
		}

		/// <summary>
		/// Pushes the issue report page on the main thread and passes this view model as its
		/// IIssueReportedDelegate.
		/// </summary>
		public void ShowReportIssueView(string quizSummary, string errorString) {
			Task.Run(() => {
				Device.BeginInvokeOnMainThread(async () => {
					await Navigation.PushAsync(new IssueReportPage(this, true, quizSummary, errorString), false).ConfigureAwait(false);
				});
			});
		}

		public void CountAsCorrect() {
			model.OverrideAnswerCountAsCorrect();
		}

		public void CountAsWrong() {
			model.OverrideAnswerCountAsIncorrect();
		}

		/// <summary>
		/// Text and name are set before visibility, so the overlay shows current content when it
		/// appears. The explicit RaisePropertyChanged notifies even when Set found the value
		/// unchanged.
		/// </summary>
		private void InstructionImageChanged(object sender, EventArgs args) {
			if (model.InstructionImage != null) {
				// show instruction and image in overlay
				InstructionImageText = model.InstructionText;
				InstructionImageName = model.InstructionImage;
				InstructionImageViewVisible = true;
			} else {
				// hide view
				InstructionImageViewVisible = false;
			}

			RaisePropertyChanged(nameof(InstructionImageViewVisible));
		}

		public bool InstructionImageViewVisible {
			get { 
				return instructionImageViewVisible;
			}

			set {
				Set(ref instructionImageViewVisible, value);
			}
		}

		public string InstructionImageName {
			get {
				return instructionImageName;
			}

			set {
				Set(ref instructionImageName, value);
			}
		}

		public string InstructionImageText {
			get {
				return instructionImageText;
			}

			set {
				Set(ref instructionImageText, value);
			}
		}

		/// <summary>
		/// Hides the overlay locally before telling the model the image was closed.
		/// </summary>
		public ICommand InstructionDone {
			get {
				return new Command(() => {
					InstructionImageViewVisible = false;
					model.InstructionImageClosed();
				});
			}
		}

		/// <summary>
		/// A null hint clears both title and data and hides the view.
		/// </summary>
		void HintChanged(object sender, EventArgs args) {
			HintTitle = model.Hint?.Title;
			HintData = model.Hint?.Data;
			HintViewVisible = model.Hint != null;
		}

		public bool HintViewVisible {
			get => hintViewVisible;
			set => Set(ref hintViewVisible, value);
		}

		public string HintTitle {
			get => hintTitle;
			set => Set(ref hintTitle, value);
		}

		public string HintData {
			get => hintData;
			set => Set(ref hintData, value);
		}

		/// <summary>
		/// Hides the hint locally, then tells the model it was closed.
		/// </summary>
		public ICommand HintDone {
			get {
				return new Command(() => {
					HintViewVisible = false;
					model.HintClosed();
				});
			}
		}
	}
}
