/*
 * Runs a conjugation quiz that keeps asking questions until the learner has answered four
 * correctly, then unlocks the group's progress and raises QuizDone. A group supplies the question
 * pool through its note, which the constructor parses once, and Initialize asks the first question
 * only on that path. Each GetNext picks a conjugation, loads the matching word and settings from
 * DB, and hands them to SetDataForMode. The view answers through QuestionAnswered, which either
 * finishes or calls GetNext again. Grammar and hint loading run on a background task, so grammar
 * may still be null when questions start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Helpers;
using J5.Model.SQLEntities;
using J5.ViewModels;

namespace J5.Model
{
	public class ConjCramQuizModel : QuizModel
    {
		/// <summary>
		/// The pass threshold. QuestionAnswered compares with ==, so the quiz finishes on the
		/// answer that brings the count exactly to this value.
		/// </summary>
		private int NUM_CORRECT_QUESTIONS_TO_PASS = 4;
		/// <summary>
		/// Counts correct answers across the whole quiz; wrong answers neither reset it nor reduce
		/// it.
		/// </summary>
		private int numAnsweredCorrectly = 0;
		private List<string> failsafeTypes = new List<string>(){"ruVerb", "uVerb"};
		private Random random = new Random();
	    List<string> options = new List<string>();
		/// <summary>
		/// Cleared when the group note's options contain "noMids". GetNext also forces it off for
		/// words whose type contains "Adj".
		/// </summary>
		bool includeMids = true;
	    public ConjTrickyData ConjTrickyData;

	    List<string> wordTypes = new List<string>();
	    List<string> endings = new List<string>();

	    /// <summary>
	    /// Only the word constructor fills this list. In the group path it stays empty when GetNext
	    /// passes it to GetConjQuizTrickies.
	    /// </summary>
	    List<W> allLearnedRootWordsOfType = new List<W>();
	    /// <summary>
	    /// Holds the conjugations already asked, so GetNext can avoid repeats. A repeat can still
	    /// happen after ten failed retries.
	    /// </summary>
	    List<Conjugation> alreadyShown = new List<Conjugation>();
	    List<Conjugation> conjugations = new List<Conjugation>();
	    IQuestionViewDelegate questionViewDelegate;
	    string currentLessonSummary;
	    G group;
	    Gr grammar;

	    Conjugation lastConjWord;

	    W reviewWord;
	    
	    /// <summary>
	    /// Builds a quiz around one word: it keeps the learned words of the same TYPE that have no
	    /// ROOTID and computes the tricky data up front. Initialize asks nothing on this path.
	    /// </summary>
	    public ConjCramQuizModel(W w, List<W> allLearnedWords)
	    {
		    reviewWord = w;
		    allLearnedRootWordsOfType =
			    allLearnedWords.Where(o => o.TYPE == w.TYPE && o.ROOTID == null).ToList();
		    // Any word type containing "Adj" is treated as a non-verb.
		    var isVerb = w.TYPE.Contains("Adj") == false;
		    ConjTrickyData = ConjugationHelper.GetConjQuizTrickies(w, isVerb, allLearnedRootWordsOfType, random);            
	    }

	    public ConjCramQuizModel(G group)
	    {
		    string note = group.note;
            this.group = group;
            // Fields are separated by "::", and each one is swapped for a single character so that
            // a char Split can be used. Field 0 is ignored, and fields 1 to 4 must exist or the
            // indexing throws.
            List<string> note2lines = note.Replace("::", "ñ").Split('ñ').ToList();
            wordTypes = note2lines[1].Split(',').ToList();
            endings = note2lines[2].Split(',').ToList();
            options = note2lines[3].Split(',').ToList();
            // Conjugations are joined by '#', and each is parsed by the Conjugation constructor.
            var tempConjStrings = note2lines[4].Split('#').ToList();
            tempConjStrings.ForEach(o =>
            {
                conjugations.Add(new Conjugation(o));
            });


            if(options.Contains("noMids"))
            {
                includeMids = false;
            }

            currentLessonSummary = "Conj  " + group.detailTitle;

            // This task is not awaited, so the constructor returns before grammar is set and the
            // hint may appear after the first question.
            if(group.gr > 0)
            {
                Task.Run(async () =>
                {
                    grammar = await DB.GetGrammar(group.gr).ConfigureAwait(false);
                    await ShowHint().ConfigureAwait(false);
                });
            }
	    }

	    public override async Task Initialize()
	    {
		    if(reviewWord == null)
		    {
			    GetNext(true);
		    }
	    }

	    /// <summary>
	    /// Progress is updated first, so it reflects only the answers given before this question.
	    /// </summary>
	    void GetNext(bool first)
        {
	        SetProgress();
            Conjugation conj;
            // The first question prefers the conjugation whose English is "eats" when the pool has
            // one.
            if (first && conjugations.Any(o => o.Eng == "eats"))
            {
                conj = conjugations.Where(o => o.Eng == "eats").FirstOrDefault();
            }
            else
            {
                conj = conjugations[random.Next(conjugations.Count)];
            }
            
            // Rerolls up to ten times to skip conjugations already shown. When every one in the
            // pool has been shown, the last pick is used anyway.
            var trys = 0;
            while(alreadyShown.Contains(conj)&& trys < 10)
            {
                conj = conjugations[random.Next(conjugations.Count)];
                trys += 1;
            }

            // Blocks on the DB call. A ConjJ with no matching word throws instead of skipping the
            // question.
            var word = DB.GetWordWithJThatHasConjEnding(conj.ConjJ).GetAwaiter().GetResult();
            if(word == null)
            {
               throw new Exception(conj.ConjJ + " isnt a word"); 
            }

            var settings = DB.GetSettingsAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            // Format 0 asks a Conj question built from tricky data. Any other value asks a
            // ConjHonor question built from the word itself.
            if (settings.QUESTIONFORMATCONJ == 0)
            {
                var includeMidsModified = word.TYPE.Contains("Adj") == false && includeMids;
                var trickyDatas = ConjugationHelper.GetConjQuizTrickies(word, includeMidsModified, allLearnedRootWordsOfType, random);
                SetDataForMode(wordJapanese: null,
                               quizModel: null, conjCramModel: this,
                               senData: null, QuizMode.Conj, 0,
                               isSpeechToTextEnabled: true,
                               driverQuestion: null,
                               ConjTrickyDataData: trickyDatas);
            }
            else
            {
                SetDataForMode(wordJapanese: word,
                               quizModel: null, conjCramModel: this,
                               senData: null, QuizMode.ConjHonor, 0,
                               isSpeechToTextEnabled: true,
                               driverQuestion: null,
                               ConjTrickyDataData: null);
            }

            alreadyShown.Add(conj);
            lastConjWord = conj;
        }

		public async Task ShowHint()
        {
	        // Runs only when grammar has loaded and has a hint index. HintChanged tells the view
	        // to read Hint.
	        if (grammar != null && grammar.expindex > -1)
            {
                var hint = await DB.GetHint(grammar.expindex).ConfigureAwait(false);
                Hint = hint;
                HintChanged?.Invoke(this, new EventArgs());
            }
        }

		public override string CurrentLessonSummary()
        {
            return currentLessonSummary;
        }

		public override event EventHandler<EventArgs> ViewLoaded;
		public override event EventHandler<EventArgs> QuizWillClose;
		public override event EventHandler<EventArgs> QuizDone;
		public override event EventHandler<EventArgs> InstructionUpdated;
		public override event EventHandler<EventArgs> HintChanged;
		public override event EventHandler<EventArgs> HintDidClose;

		public override void HintClosed()
        {
            HintDidClose?.Invoke(this, new EventArgs());
        }

		public override void QuestionAnswered(bool correctly)
        {
            if(correctly)
            {
                numAnsweredCorrectly += 1;
            }

            // Example: after three correct answers and any number of wrong ones, the next correct
            // answer makes the count 4 and ends the quiz; any other answer leads to another
            // question. The unlock and progress calls block before QuizDone is raised.
            if(numAnsweredCorrectly == NUM_CORRECT_QUESTIONS_TO_PASS)
            {
                ProgUnlocker.UnlockProgsForGID(group.id).GetAwaiter().GetResult();
                if (grammar != null)
                    ProgressModel.InitializeProgressForConj(grammar).GetAwaiter().GetResult();
				Server.ServerProgressHelper.SyncFireAndForget();
                QuizDone?.Invoke(this, new EventArgs());
            }
            else
            {
                GetNext(false);
            }
        }

		public override void RunCodeBeforeQuizIsClosedViaBackButton()
        {
            QuizWillClose?.Invoke(this, new EventArgs());
        }

		public override void RaiseViewLoaded()
        {
            ViewLoaded?.Invoke(this, new EventArgs());
        }

		public override void SetInstructionText(string instruction)
        {
            Instruction = instruction;
            InstructionUpdated?.Invoke(this, new EventArgs());
        }

		public override void SetProgress()
        {
            // Example: 3 correct out of 4 gives 75.0. The int cast truncates any fraction.
            var percDone = (double)numAnsweredCorrectly / (double)NUM_CORRECT_QUESTIONS_TO_PASS * 100.0;
            CompletionPercentage = (int)percDone;
        }

		/// <summary>
		/// Returns true as soon as grammar loads, even when ShowHint would find no hint index.
		/// </summary>
		public bool HintAvailable()
        {
	        return grammar != null;
        }
    }
}
