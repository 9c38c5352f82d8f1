/*
 * Drives a cram session over one kana group. Each kana gets a counter that rises on correct
 * answers up to 5, or 6 when it can be drawn, and that counter picks the question style and
 * whether a hint is shown. Initialize loads and orders the kana and shows the first one. After
 * that, each QuestionAnswered call raises the counter of the kana just asked, gets the next index
 * from getNextIndex and pushes that kana's data to the view. Picks first alternate within a pair
 * until both reach 3, then move to a new pair, and once no counter is under 3 they become random
 * among unfinished kana.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public class KanaCramQuizModel : QuizModel
    {
        private int groupId;
        
        /// <summary>
        /// Count each kana in the current pair must reach before a new pair is taken; it is also
        /// the bar that keeps pair mode running.
        /// </summary>
        private int ProgressBeforeAddingTwoMore = 3;
        
        private System.Random random = new System.Random();
        
        private string currentLessonSummary;
        
        private List<K> kanas;
        
        /// <summary>
        /// Correct-answer counters, parallel by index to kanas; they start at 0 and are capped by
        /// GetMaxProgForKana.
        /// </summary>
        private List<int> cramProgs;
        
        /// <summary>
        /// Indices into kanas of the pair being drilled in pair mode; they start as 0 and 1.
        /// </summary>
        private int currentTwoIndexOne = 0;
        
        private int currentTwoIndexTwo = 1;
        
        /// <summary>
        /// Index of the kana shown last; getNextIndex reads it to alternate and to avoid repeats,
        /// so QuestionAnswered sets it only after picking.
        /// </summary>
        private int lastIndex = 0;
        
        /// <summary>
        /// Set once no counter is below 3; from then on pair mode is skipped for the rest of the
        /// session.
        /// </summary>
        private bool currentTwoDone = false;

        public override event System.EventHandler<EventArgs> QuizWillClose;
        
        public override event System.EventHandler<EventArgs> QuizDone;
        
        public override event System.EventHandler<EventArgs> InstructionUpdated;
        
        public override event System.EventHandler<EventArgs> HintChanged;
        
        public override event System.EventHandler<EventArgs> ViewLoaded;
        
        public override event System.EventHandler<EventArgs> HintDidClose;
        
        public KanaCramQuizModel(int groupId)
        {
            this.groupId = groupId;
        }
        
        public override async Task Initialize()
        {
            List<K> ks = await DB.GetKanas(this.groupId).ConfigureAwait(false);
            this.kanas = ks;
            this.kanas = KanaHelper.OrderKana(this.kanas);
            // With fewer than two kana there is no pair to alternate, so the quiz is marked
            // complete and cramProgs stays unset.
            if ((this.kanas.Count < 2))
            {
                this.CompletionPercentage = 100;
                return;
            }
            this.cramProgs = new List<int>();
            this.kanas.ForEach(delegate (K o)
            {
                this.cramProgs.Add(0);
            });
            this.currentTwoIndexOne = 0;
            this.currentTwoIndexTwo = 1;
            this.lastIndex = 0;
            // The first kana is asked as a drawing when writing is allowed for it, otherwise as
            // kana-to-English.
            QuizMode mode = this.WritingAvailableForKana(this.kanas[0]) ? QuizMode.KanaDraw100 : QuizMode.KanaKToE;
            await this.ShowHintIfNeeded(this.kanas[0], 0).ConfigureAwait(false);
            this.SetDataForMode(this.kanas[0], this, mode, this.cramProgs[0], true);
            this.currentLessonSummary = string.Format("Cram {0}|{1} {2}", this.kanas[0].J, this.kanas[0].E, mode);
        }
        
        public override void RunCodeBeforeQuizIsClosedViaBackButton()
        {
            if ((this.QuizWillClose != null))
            {
                this.QuizWillClose(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Returns the index of the next kana to ask, or -1 once the quiz is finished. Example with
        /// all answers correct: the order runs 0,1,0,1,0,1. After the sixth answer both counters
        /// are 3, so setNextTwoForCram takes the first two kana still under 2, say 2 and 3, and 2
        /// is returned. Wrong answers leave counters unchanged, so the same pair keeps alternating.
        /// </summary>
        private int getNextIndex()
        {
            int next = 0;
            try
            {
                if ((this.currentTwoDone != true))
                {
                    if (((this.lastIndex == this.currentTwoIndexTwo) 
                                && (this.cramProgs[this.currentTwoIndexOne] < this.ProgressBeforeAddingTwoMore)))
                    {
                        return this.currentTwoIndexOne;
                    }
                    
                    if (((this.lastIndex == this.currentTwoIndexOne) 
                                && (this.cramProgs[this.currentTwoIndexTwo] < this.ProgressBeforeAddingTwoMore)))
                    {
                        return this.currentTwoIndexTwo;
                    }
                    
                    // Covers pair states the two checks above miss, such as the first kana done
                    // but the second still short, and keeps alternating.
                    if (((this.cramProgs[this.currentTwoIndexOne] < 2) 
                                || (this.cramProgs[this.currentTwoIndexTwo] < this.ProgressBeforeAddingTwoMore)))
                    {
                        return ((this.lastIndex == this.currentTwoIndexOne) ? this.currentTwoIndexTwo : this.currentTwoIndexOne);
                    }
                    
                    if (this.cramProgs.Any(o => (o < this.ProgressBeforeAddingTwoMore)))
                    {
                        // If the only kana left under 3 all sit at exactly 2, no new pair is found
                        // and picking falls through to the random draw.
                        if (this.setNextTwoForCram())
                        {
                            return this.currentTwoIndexOne;
                        }
                    }
                    else
                    {
                        this.currentTwoDone = true;
                    }
                }
                
                if (this.DoneLearning())
                {
                    // Blocks until progress records exist for every kana in the group, before the
                    // sync starts and QuizDone is raised.
                    this.SetInitialProgressAsync().GetAwaiter().GetResult();
                    J5.Server.ServerProgressHelper.SyncFireAndForget();
                    if ((this.QuizDone != null))
                    {
                        this.QuizDone(this, new System.EventArgs());
                    }
                    
                    return -1;
                }
                
                // Random draw of a kana other than the last one whose counter is below its
                // maximum. After 100 tries the loop stops and the last drawn index is returned as
                // it is.
                int rep = 0;
                next = this.lastIndex;
                while (((next == this.lastIndex) 
                            || (this.cramProgs[next] >= this.GetMaxProgForKana(this.kanas[next]))))
                {
                    if ((rep >= 100))
                    {
                        break;
                    }
                    
                    next = this.random.Next(this.cramProgs.Count());
                    rep = (rep + 1);
                }
            }
            catch (Exception)
            {
                _ = Task.Run(async () =>
                {
                    _ = App.DeviceType;
                });
            }
            
            return next;
        }

        /// <summary>
        /// Percent of the counter sum over the sum of maxima, truncated. Example: a drawable kana
        /// (max 6) at 3 and a non-drawable one (max 5) at 2 give 5 / 11 * 100 = 45.45, stored as
        /// 45.
        /// </summary>
        public override void SetProgress()
        {
            int totalProgress = this.cramProgs.Sum();
            int totalCount = 0;
            this.kanas.ForEach(delegate (K o)
            {
                totalCount = (totalCount + this.GetMaxProgForKana(o));
            });
            this.CompletionPercentage = (int)((double)totalProgress / totalCount * 100);
        }

        
        public async Task SetInitialProgressAsync()
        {
            foreach (K k in this.kanas)
            {
                await ProgressModel.InitializeProgressForK(k).ConfigureAwait(false);
            }
            await DB.PrintProgress().ConfigureAwait(false);
        }
        
        /// <summary>
        /// True only when every counter has reached its kana's maximum. index walks alongside the
        /// ForEach so each counter is compared with the kana at the same position.
        /// </summary>
        private bool DoneLearning()
        {
            int index = 0;
            bool allLearned = true;
            this.cramProgs.ForEach(delegate (int o)
            {
                if ((this.cramProgs[index] < this.GetMaxProgForKana(this.kanas[index])))
                {
                    allLearned = false;
                }
                
                index++;
            });
            return allLearned;
        }
        
        /// <summary>
        /// Scans in order and takes the first two kana with a counter under 2 as the new pair,
        /// returning true if at least one was found. When only one is found, currentTwoIndexTwo
        /// keeps its previous value.
        /// </summary>
        private bool setNextTwoForCram()
        {
            int index = 0;
            for (int i = 0; (i < this.cramProgs.Count); i++)
            {
                if (((index == 0) 
                            && (this.cramProgs[i] < 2)))
                {
                    this.currentTwoIndexOne = i;
                    index++;
                }
                else if (((index == 1) 
                            && (this.cramProgs[i] < 2)))
                {
                    this.currentTwoIndexTwo = i;
                    index++;
                }
            }
            
            return (index > 0);
        }
        
        /// <summary>
        /// Drawable kana get one extra step, matching the extra drawing stage that
        /// GetQuizModeForNext adds.
        /// </summary>
        private int GetMaxProgForKana(K k)
        {
            if ((this.WritingAvailableForKana(k) == false))
            {
                return 5;
            }
            
            return 6;
        }
        
        public override void HintClosed()
        {
        }
        
        public override string CurrentLessonSummary()
        {
            return this.currentLessonSummary;
        }
        
        public override void SetInstructionText(string instruction)
        {
            this.Instruction = instruction;
            if ((this.InstructionUpdated != null))
            {
                this.InstructionUpdated(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// The counter rises only on a correct answer and never past the kana's maximum.
        /// </summary>
        public override void QuestionAnswered(bool correctly)
        {
            if (((correctly == true) 
                        && (this.cramProgs[this.lastIndex] < this.GetMaxProgForKana(this.kanas[this.lastIndex]))))
            {
                this.cramProgs[this.lastIndex] = (this.cramProgs[this.lastIndex] + 1);
            }

            int nextIndex = this.getNextIndex();
            
            if ((nextIndex == -1))
            {
                return;
            }
            
            K next = this.kanas[nextIndex];
            QuizMode mode = this.GetQuizModeForNext(next, this.cramProgs[nextIndex]);
            // Blocks on the hint lookup so Hint is set before SetDataForMode shows the question.
            this.ShowHintIfNeeded(next, this.cramProgs[nextIndex]).GetAwaiter().GetResult();
            this.SetDataForMode(next, this, mode, this.cramProgs[nextIndex], true);
            this.currentLessonSummary = string.Format("Cram {0}|{1} {2}", next.J, next.E, mode);
            // Updated last so that getNextIndex saw the kana just answered as the previous one.
            this.lastIndex = nextIndex;
        }
        
        /// <summary>
        /// Loads the kana's hint and raises HintChanged only when HINTID is not negative; otherwise
        /// nothing changes and no event fires.
        /// </summary>
        public async Task ShowHint(K k)
        {
            if ((k.HINTID > -1))
            {
                Hint hint = await DB.GetHint(k.HINTID).ConfigureAwait(false);
                this.Hint = hint;
                this.HintChanged?.Invoke(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// A hint is loaded only the first time a kana comes up (counter 0) and only when HINTID is
        /// above 0; any other case clears Hint. HintChanged is raised either way so the view can
        /// update.
        /// </summary>
        private async Task ShowHintIfNeeded(K k, int prog)
        {
            if (((k.HINTID > 0) 
                        && (prog == 0)))
            {
                Hint hint = await DB.GetHint(k.HINTID).ConfigureAwait(false);
                this.Hint = hint;
            }
            else
            {
                this.Hint = null;
            }
            
            this.HintChanged?.Invoke(this, new EventArgs());
        }
        
        public override void RaiseViewLoaded()
        {
            if ((this.ViewLoaded != null))
            {
                this.ViewLoaded(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Maps the counter to a question style. Drawable kana get 0 Draw100, 1 Draw70, 2 EToK, 3
        /// Draw20 and 4 or more Draw0. Other kana get 0 Show, 1 KToE, 2 EToK, 3 KToE and 4 or more
        /// EToK.
        /// </summary>
        private QuizMode GetQuizModeForNext(K k, int prog)
        {
            bool writingAvailable = this.WritingAvailableForKana(k);
            if ((prog == 0))
            {
                if ((writingAvailable == false))
                {
                    return QuizMode.KanaShow;
                }
                
                return QuizMode.KanaDraw100;
            }
            
            if ((prog == 1))
            {
                if ((writingAvailable == false))
                {
                    return QuizMode.KanaKToE;
                }
                
                return QuizMode.KanaDraw70;
            }
            
            if ((prog == 2))
            {
                return QuizMode.KanaEToK;
            }
            
            if ((prog == 3))
            {
                if ((writingAvailable == false))
                {
                    return QuizMode.KanaKToE;
                }
                
                return QuizMode.KanaDraw20;
            }
            
            if ((writingAvailable == false))
            {
                return QuizMode.KanaEToK;
            }
            
            return QuizMode.KanaDraw0;
        }
        
        /// <summary>
        /// Writing needs the global WRITING setting at 1 and non-empty CORDS and RELS on the kana.
        /// Kana whose HASDIACRITS is not 0 also need WRITINGDAKUTEN at 1.
        /// </summary>
        private bool WritingAvailableForKana(K k)
        {
            bool hasCorDrel = (
(string.IsNullOrEmpty(k.CORDS) == false) 
                        && (string.IsNullOrEmpty(k.RELS) == false));
            bool dakutenAvailable = ((k.HASDIACRITS == 0) 
                        || (DB.Settings.WRITINGDAKUTEN == 1));
            return ((DB.Settings.WRITING == 1) 
                        && (hasCorDrel && dakutenAvailable));
        }
    }
}
