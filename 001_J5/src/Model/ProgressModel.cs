/*
 * Keeps spaced-repetition state on Prog rows, with one schedule per direction (ETOK and KTOE).
 * Each schedule holds a level, a last-pass time and a next-review time. Public methods find or
 * create the row for a word, kana or grammar item and pass it to IncrementProgress. A wrong or
 * brand-new direction is reset to level 1 with a short first delay; a correct one is pushed out
 * through CalcNextTime. The level is then recomputed from the gap between pass and next review,
 * and the row is marked dirty and saved.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using J5.Model;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public static class ProgressModel
    {
        /// <summary>
        /// Upper bounds, in minutes, on the pass-to-next-review gap for each level in
        /// LevelForProgress, from 15 minutes for level 1 to 8 days for level 9;
        /// MinutesForFirstReview is the default first delay.
        /// </summary>
        static int MinutesForFirstReview = 3;
        static int MinutesForLvl1 = 15;
        static int MinutesForLvl2 = 60;
        static int MinutesForLvl3 = 240;
        static int MinutesForLvl4 = 1440;
        static int MinutesForLvl5 = 2160;
        static int MinutesForLvl6 = 2880;
        static int MinutesForLvl7 = 5760;
        static int MinutesForLvl8 = 8640;
        static int MinutesForLvl9 = 11520;

        /// <summary>
        /// Acts only when a direction is still at level 0. It records a correct answer in both
        /// directions, so a level-0 direction becomes level 1, due after initialSeconds, or after 3
        /// minutes when none is given.
        /// </summary>
        public static async Task InitializeProgressForW(W w, int initialSeconds = -1)
        {
            var oldProg = await GetOrAddProgForW(w).ConfigureAwait(false);
            if (oldProg.ETOK_LEVEL == 0 || oldProg.KTOE_LEVEL == 0)
            {
                await SetProgressForW(w, true, true, initialSeconds).ConfigureAwait(false);
                await SetProgressForW(w, true, false, initialSeconds).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The default of 180 seconds matches the 3-minute default first review.
        /// </summary>
        public static async Task SetProgressForW(W w, bool correct, bool eToK, int initialSeconds = 180)
        {
            var prog = await GetOrAddProgForW(w).ConfigureAwait(false);
            if (prog == null)
            {
                await InitializeProgressForW(w).ConfigureAwait(false);
                prog = await GetOrAddProgForW(w).ConfigureAwait(false);
            }

            await IncrementProgress(prog, correct, eToK, initialSeconds).ConfigureAwait(false);
            await DB.UpdateAsync(prog).ConfigureAwait(false);
        }

        /// <summary>
        /// Kana variant: uses the row from DB.GetProg directly instead of creating one.
        /// </summary>
        public static async Task InitializeProgressForK(K k)
        {
            var prog = await DB.GetProg(k.PROG).ConfigureAwait(false);
            if (prog.ETOK_LEVEL == 0 || prog.KTOE_LEVEL == 0)
            {
                await IncrementProgress(prog, true, true).ConfigureAwait(false);
                await IncrementProgress(prog, true, false).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Grammar tracks only the ETOK direction here.
        /// </summary>
        public static async Task InitializeProgressForGrammar(Gr gr)
        {
            var prog = await DB.GetProg(gr.prog).ConfigureAwait(false);
            if (prog.ETOK_LEVEL == 0)
                await IncrementProgress(prog, true, true).ConfigureAwait(false);
        }

        public static async Task InitializeProgressForConj(Gr gr)
        {
            await InitializeProgressForGrammar(gr).ConfigureAwait(false);
        }

        public static async Task SetProgressForGram(Gr gram, bool correct, bool eToK)
        {
            var prog = await DB.GetProg(gram.prog).ConfigureAwait(false);
            await IncrementProgress(prog, correct, eToK).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies level, pass and next-review values for both directions from the backup and sets
        /// both dirty flags, as IncrementProgress does after any change.
        /// </summary>
        public static async Task ResetProgressToBackup(int progId, Prog backup)
        {
            var prog = await DB.GetProg(progId).ConfigureAwait(false);
            prog.ETOK_LEVEL = backup.ETOK_LEVEL;
            prog.ETOK_PASS = backup.ETOK_PASS;
            prog.ETOK_NEXTR = backup.ETOK_NEXTR;
            prog.ETOK_DIRTY = 1;
            prog.KTOE_LEVEL = backup.KTOE_LEVEL;
            prog.KTOE_PASS = backup.KTOE_PASS;
            prog.KTOE_NEXTR = backup.KTOE_NEXTR;
            prog.KTOE_DIRTY = 1;
            await DB.UpdateAsync(prog).ConfigureAwait(false);
        }

        /// <summary>
        /// When initialSeconds is positive it replaces the 3-minute default and is read as seconds;
        /// QuestionAnswered's value of 1 makes a missed item due one second later.
        /// </summary>
        private static async Task IncrementProgress(Prog prog, bool correct, bool eToK, int initialSeconds = -1)
        {
            int minutesForFirstReview = initialSeconds > 0
                                      ? initialSeconds : MinutesForFirstReview * 60;

            if (eToK)
            {
                if (correct == false || prog.ETOK_LEVEL == 0)
                {
                    prog.ETOK_LEVEL = 1;
                    prog.ETOK_NEXTR = DateTime.Now.AddSeconds(minutesForFirstReview);
                }
                else
                {
                    // At level 1 a correct answer never moves the review earlier than already
                    // scheduled; at higher levels the new date replaces it even if it is sooner.
                    DateTime newNextRDate = CalcNextTime(prog.ETOK_PASS, prog.ETOK_NEXTR);

                    if (prog.ETOK_LEVEL == 1)
                        prog.ETOK_NEXTR = newNextRDate > prog.ETOK_NEXTR ? newNextRDate : prog.ETOK_NEXTR;
                    else
                        prog.ETOK_NEXTR = newNextRDate;
                }
                // Level follows the stored gap. For example, passing now with the next review 5
                // hours out is 300 minutes, which is above 240 and within 1440, so level 4.
                prog.ETOK_PASS = DateTime.Now;
                prog.ETOK_LEVEL = LevelForProgress(prog.ETOK_NEXTR, prog.ETOK_PASS);
                prog.ETOK_DIRTY = 1;
            }
            else
            {
                if (correct == false || prog.KTOE_LEVEL == 0)
                {
                    prog.KTOE_LEVEL = 1;
                    prog.KTOE_NEXTR = DateTime.Now.AddSeconds(minutesForFirstReview);
                }
                else
                {
                    DateTime newNextRDate = CalcNextTime(prog.KTOE_PASS, prog.KTOE_NEXTR);

                    if (prog.KTOE_LEVEL == 1)
                        prog.KTOE_NEXTR = newNextRDate > prog.KTOE_NEXTR ? newNextRDate : prog.KTOE_NEXTR;
                    else
                        prog.KTOE_NEXTR = newNextRDate;
                }
                prog.KTOE_PASS = DateTime.Now;
                prog.KTOE_LEVEL = LevelForProgress(prog.KTOE_NEXTR, prog.KTOE_PASS);
                prog.KTOE_DIRTY = 1;
            }

            await DB.UpdateAsync(prog).ConfigureAwait(false);

        }

        /// <summary>
        /// Answered before it was due, the scheduled interval (previous next review minus last
        /// pass) is scaled by 2.0 down to 1.1 as SRSFREQ goes from 0 to 1. Otherwise the elapsed
        /// time since the last pass is scaled by 5.0 down to 2.0. Example: SRSFREQ 0.5, overdue,
        /// last pass 2 hours ago, gives 5+(2-5)*0.5 = 3.5, so the next review is 7 hours from now,
        /// capped at one year.
        /// </summary>
        private static DateTime CalcNextTime(DateTime lastPass, DateTime previousNextReview)
        {
            double multOne, multTwo;
            DateTime nextDate;

            if (DateTime.Now < previousNextReview)
            {
                multOne = 2.0;
                multTwo = 1.1; 

                Func<double> funcTwo = () => multOne + (multTwo - multOne) * DB.Settings.SRSFREQ;

                double mult = funcTwo();

                nextDate = DateTime.Now;

                return LimitDateToOneYearOut(nextDate.AddTicks((long)(((previousNextReview.Ticks - lastPass.Ticks)) * mult)));
            }
            else
            {
                multOne = 5.0;
                multTwo = 2.0;

                Func<double> funcTwo = () => multOne + (multTwo - multOne) * DB.Settings.SRSFREQ;

                double mult = funcTwo();

                nextDate = DateTime.Now;

                return LimitDateToOneYearOut(nextDate.AddTicks((long)(((DateTime.Now.Ticks - lastPass.Ticks)) * mult)));
            }
        }

        static DateTime LimitDateToOneYearOut(DateTime inDate)
        {
            if (inDate > DateTime.Now.AddYears(1))
                inDate = DateTime.Now.AddYears(1);
            return inDate;
        }

        /// <summary>
        /// Bands are inclusive at the top: exactly 15 minutes is level 1, and anything over 11520
        /// minutes is level 10.
        /// </summary>
        private static int LevelForProgress(DateTime next, DateTime pass)
        {
            double diffMinutes = (next - pass).TotalMinutes;
            if (diffMinutes <= MinutesForLvl1) return 1;
            if (diffMinutes <= MinutesForLvl2) return 2;
            if (diffMinutes <= MinutesForLvl3) return 3;
            if (diffMinutes <= MinutesForLvl4) return 4;
            if (diffMinutes <= MinutesForLvl5) return 5;
            if (diffMinutes <= MinutesForLvl6) return 6;
            if (diffMinutes <= MinutesForLvl7) return 7;
            if (diffMinutes <= MinutesForLvl8) return 8;
            if (diffMinutes <= MinutesForLvl9) return 9;
            if (diffMinutes > MinutesForLvl9) return 10;
            return 0;
        }

        /// <summary>
        /// Looks up the row by "KJ|KShow", then by KJ and KShow joined with no separator, and
        /// returns the first match. If neither exists it creates a level-0 row keyed by the
        /// unseparated form, since unid was reassigned before the second lookup.
        /// </summary>
        private async static Task<Prog> GetOrAddProgForW(W w)
        {
            var unid = $"{w.KJ}|{w.KShow}";
            var progs = await DB.GetProgsWithUnid(unid).ConfigureAwait(false);

            if (!progs.Any())
            {
                unid = $"{w.KJ}{w.KShow}";
                progs = await DB.GetProgsWithUnid(unid).ConfigureAwait(false);
            }

            if (progs.Any())
                return progs.FirstOrDefault();

            var newProg = new Prog
            {
                CLOUDUNID = unid,
                ETOK_LEVEL = 0,
                KTOE_LEVEL = 0
            };
            await DB.AddOrUpdateAsync(newProg).ConfigureAwait(false);
            return (newProg);
        }
    }
}
