/*
 * Applies numbered, one-time data migrations to the local SQLite database, using MYMIGRATIONNUM in
 * the SETTINGS row as a high-water mark. Migrate reads the settings once and runs, in ascending
 * order, each block whose number is above the stored value. After each block it writes the new
 * number back, so a later call resumes after the last finished block. The blocks call the helpers
 * below, which look rows up through DB and then patch them, either through UpdateAsync on the
 * loaded entity or through raw SQL UPDATE text whose quoted values pass through EscapeSql. Most
 * helpers block on DB.ExecuteAsync with GetAwaiter().GetResult(), so each statement completes
 * before the next one starts.
 */
using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Enumerations;
using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public static class Migration_Live
    {
        /// <summary>
        /// Settings is read once and changed in memory, so each if sees the number set by the block
        /// before it. A fresh row at 0 runs all fourteen blocks in one call, while a stored 9 runs
        /// only blocks 10 through 14. If a block throws partway, its number is never written, so
        /// the next call repeats that whole block, including steps that already ran.
        /// </summary>
        public static async Task Migrate()
        {
            try
            {
                // A missing settings row ends in the catch below, and no block runs.
                SETTINGS settings = await DB.GetSettingsAsync().ConfigureAwait(false);
                if (settings.MYMIGRATIONNUM < 1)
                {
                    // Word edits match on the J text exactly, brackets included. If no row
                    // matches, the edit does nothing and the migration carries on.
                    await EditWordEnglish("ゼロ", "zero").ConfigureAwait(false);
                    await EditWordSubtype("歳[さい]", "suffix").ConfigureAwait(false);
                    await EditWordSubtype("時[じ]", "suffix").ConfigureAwait(false);
                    // The coordinate and relation strings are stored as given, replacing both K
                    // columns whole. Nothing here parses or checks them.
                    await EditKanaCordsAndRels("ヒ",
                        "[335,417;269,166],[;],[714,342;769,772]",
                        "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e]").ConfigureAwait(false);
                    await EditKanaCordsAndRels("ビ",
                        "[333,428;267,169;758,159;843,87],[;;;],[720,350;778,782;848,258;934,184]",
                        "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
                    await EditKanaCordsAndRels("ピ",
                        "[333,428;267,169;871,80],[;;],[720,350;778,782;832,80]",
                        "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e|S3,S2e;A31-3,S3e,S3s;A32-6,S3s;A33-9,A32-6n,A32-6w;E3,A33-9e,A33-9n]").ConfigureAwait(false);

                    // The number is saved right after its block finishes, so a failure in a later
                    // block cannot make this one run again.
                    settings.MYMIGRATIONNUM = 1;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 2)
                {
                    await EditKanaCordsAndRels("ろ",
                        "[331,199],[678,196(3)|185,607(9)|810,627(3)],[487,880]",
                        "[S1;A11-3,S1e;A12-9,S1s,A11-3w;A13-3,S1s,A12-9e;E1,A13-3s,A12-9e,A13-3w]").ConfigureAwait(false);
                    await EditKanaCordsAndRels("る",
                        "[339,202],[678,187(3)|180,582(9)|809,629(3)|310,729(9)|432,647(0)],[627,785]",
                        "[S1;A11-3,S1e;A12-9,S1s,A11-3w;A13-3,S1s,A12-9e;A14-9,S1s,A12-9e;A15-0,S1s;E1,S1s,A15-0e]").ConfigureAwait(false);

                    // This only acts on databases where group 45 still has the old title (see
                    // MigrateOldJ3DataIfNeeded). It runs after the kana edits in the same block.
                    await MigrateOldJ3DataIfNeeded().ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 2;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 3)
                {
                    await EditKanaCordsAndRels("を",
                        "[227,263;480,110;773,451],[;159,576(6)|497,407(0);329,739(9)],[631,217;529,685;699,840]",
                        "[S1;E1,S1e|S2,S1n,S1e,E1w;A21-6,S1s;A22-0,S1s,A21-6e;E2,A21-6s,A21-6e|S3,S1s,A21-6e;A31-9,A21-6s,E2w;E3,A21-6s,A31-9e]").ConfigureAwait(false);

                    // This repairs the level numbers before the titles, because the title matching
                    // below depends on correct L values.
                    await FixLevelNumsAndTitlesInGTable().ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 3;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 4)
                {
                    // This adds LEVEL_NUM with a default of "0" to the PROG table. Because block 4
                    // advances the number only after the call returns, the column is added once
                    // per database in normal runs.
                    await DB.AddColumnToTable("PROG", "LEVEL_NUM", SqliteColumnType.INTEGER, "0").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 4;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 5)
                {
                    await EditWordSubtype("どの", "Object Specified").ConfigureAwait(false);
                    await EditWordEnglish("忙[いそが]しい", "busy (person)").ConfigureAwait(false);
                    await EditWordEnglish("賑[にぎ]やか", "busy / lively (place)").ConfigureAwait(false);
                    // This overwrites the whole data string of hint 73, but only if that hint row
                    // exists. Single quotes in the text are doubled by EscapeSql before the SQL
                    // runs.
                    await UpdateHintData(73, "g1|n|ph..35|n|h14..fky..cblack..ジョンさん<は>海[うみ]で泳[およ]ぎました。|n|h10..fe..cdgray..<As for> John, he swam in the ocean.|n|h8..|n|h14..fky..cblack..誰[だれ]＜が＞海[うみ]で泳[およ]ぎましたか。|n|h10..fe..cdgray..Who was it that swam in the ocean?|n|h8..|n|h14..fky..cblack..ジョンさん＜が＞海[うみ]で泳[およ]ぎました。|n|h10..fe..cdgray..It was John that swam in the ocean.|n|h2..|n||n|D..The <は> and ＜が＞ particles are used in similar ways and can be confusing.\n\n<は> is used to mark the topic of a sentence and is similar to <as for> in English.  In the first example John is the topic of the sentence but the focus of the sentence is what he did.\n\n＜が＞ marks the subject of the sentence to focus on.  In the second and third examples who it was that went swimming is the focus so 誰 and ジョンさん are marked with ＜が＞.\n\nAnother way to think of it is that <は> marks the following word or phrase as the focus of the sentence.  And ＜が＞ marks what comes before it as the focus.\n\nAlso, note that question words like 誰, どれ, and 何 should be followed by ＜が＞ being that the question itself is the focus of the sentence.  Also, the answer to such questions should be followed by ＜が＞ as shown in the 3rd example.").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 5;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 6)
                {
                    // EditKanaRels replaces only RELS and leaves CORDS as it is.
                    await EditKanaRels("そ", "[S1;A11-3,S1e;A12-9,S1s;A13-3,S1s;A14-9,A12-9s,A11-3w;E1,A14-9s,A14-9e]").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 6;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 7)
                {
                    await EditKanaRels("ぞ", "[S1;A11-3,S1e;A12-9,S1s;A13-3,S1s;A14-9,A12-9s,A11-3w;E1,A14-9s,A14-9e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 7;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 8)
                {
                    // Each call sets HINTID on every K row whose J equals the given text, so
                    // duplicate rows all receive the same id.
                    await SetHintIdForKana("あ", 42).ConfigureAwait(false);
                    await SetHintIdForKana("き", 121).ConfigureAwait(false);
                    await SetHintIdForKana("が", 54).ConfigureAwait(false);
                    await SetHintIdForKana("ぱ", 55).ConfigureAwait(false);
                    await SetHintIdForKana("きゃ", 57).ConfigureAwait(false);
                    await SetHintIdForKana("ツ", 56).ConfigureAwait(false);
                    await SetHintIdForKana("ン", 58).ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 8;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 9)
                {
                    await EditKanaRels("つ", "[S1;A11-3,S1e;E1,S1e,A11-3w]").ConfigureAwait(false);
                    await EditKanaRels("づ", "[S1;A11-3,S1e;E1,S1e,A11-3w|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);

                    await EditKanaRels("ち", "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-9,S1s,S2w;A22-3,S1s,S2e;E2,A22-3s]").ConfigureAwait(false);
                    await EditKanaRels("む", "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-6,S1s;A22-9,S1s,A21-6n;A23-0,S1s,A22-9n,E1w;A24-6,A21-6s,S2e;E2,S2e|S3,E2n,S2e;E3,S3s,S3e]").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 9;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 10)
                {
                    await EditKanaCordsAndRels("ゆ",
                        "[146,278;567,107],[190,706(3)|591,258(0)|843,498(3);],[439,675;455,882]",
                        "[S1;A11-6,S1s;A12-0,A11-6n,S1e;A13-3,A12-0s,A12-0e;E1,A12-0s,S1e|S2,A12-0n;E2,S2s]").ConfigureAwait(false);
                    await EditKanaCordsAndRels("こ",
                        "[289,229;261,663],[;],[550,367;722,781]",
                        "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2e]").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 10;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
                if (settings.MYMIGRATIONNUM < 11)
                {
                    //using OLD db kana_lessons need to fix previous created upgrader db...but really this was just for logged in users using old db
                    if (App.OldData)
                    {
                        // Both fixes run only for old-data databases, but the number below
                        // advances either way, so this block never runs again.
                        await FixOldDBKanaLessons.FixCords().ConfigureAwait(false);
                        await FixOldDBKanaLessons.FixHintIDs().ConfigureAwait(false);
                    }

                    settings.MYMIGRATIONNUM = 11;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 12)
                {
                    //unset 'when to' problem created by my bad loopup function in Fixer
                    (await DB.GetAllSents().ConfigureAwait(false)).Where(o => o.e.Contains(" when to")).ToList().ForEach(s => { UpdateSentEng(s, s.e.Replace(" when to", " went to")).GetAwaiter().GetResult(); });

                    //add HasDiacrits flag
                    new List<string>() { "ガ", "ギ", "グ", "ゲ", "ゴ", "ザ", "ジ", "ズ", "ゼ", "ゾ", "ダ", "ヂ", "ヅ", "デ", "ド", "バ", "ビ", "ブ", "ベ", "ボ", "パ", "ピ", "プ", "ペ", "ポ" }.ForEach(k =>
                    {
                        AddHasDIACRITS(k).GetAwaiter().GetResult();
                    });

                    if (App.OldData)
                    {
                        // For old-data databases only, CORDS and RELS are set to empty strings for
                        // every kana in both of KanaHelper's long lists.
                        KanaHelper.HiraganasLong().ForEach(h => { RemoveCordsAndRelsFromKana(h).GetAwaiter().GetResult(); });
                        KanaHelper.KatakanasLong().ForEach(h => { RemoveCordsAndRelsFromKana(h).GetAwaiter().GetResult(); });
                    }

                    settings.MYMIGRATIONNUM = 12;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 13)
                {
                    // Unlike block 4, this column is added with "" passed as its default.
                    await DB.AddColumnToTable("SETTINGS", "ANDROIDACCNTASKED", SqliteColumnType.INTEGER, "").ConfigureAwait(false);

                    settings.MYMIGRATIONNUM = 13;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }

                if (settings.MYMIGRATIONNUM < 14)
                {
                    // The install is logged once, when the number first passes 13.
                    DropOutLogger.LogInstall();

                    settings.MYMIGRATIONNUM = 14;
                    await DB.UpdateAsync(settings).ConfigureAwait(false);
                }
            }
            catch(Exception e)
            {
                // Any failure ends the remaining blocks and is reported through the server helper,
                // blocking until the send completes. Nothing is rethrown, and the stored number
                // stays at the last completed block.
                Server.ServerHelper.SendCommentAsync("blank screen error 5",e.ToString()).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// This sets the flag on every K row whose J equals k. Because it blocks on ExecuteAsync,
        /// the task it returns is already complete.
        /// </summary>
        public static async Task AddHasDIACRITS(string k)
        {
            DB.ExecuteAsync($"UPDATE K set HASDIACRITS = 1 where J = '{EscapeSql(k)}'").GetAwaiter().GetResult();
        }
        /// <summary>
        /// Both columns are set to empty strings, not NULL, on each row whose J matches.
        /// </summary>
        public static async Task RemoveCordsAndRelsFromKana(string k)
        {
            DB.ExecuteAsync($"UPDATE K set CORDS = '', RELS = '' where J = '{EscapeSql(k)}'").GetAwaiter().GetResult();
        }

        /// <summary>
        /// fix Fixer glitch that added " when to" instead of " went to"
        /// </summary>
        /// <param name="sent"></param>
        /// <param name="newEng"></param>
        /// <returns></returns>
        public static async Task UpdateSentEng(S sent, string newEng)
        {
            // The row is found by its numeric PK, and only the English text is escaped and
            // rewritten.
            DB.ExecuteAsync($"UPDATE S set E = '{EscapeSql(newEng)}' where PK = {sent.pk}").GetAwaiter().GetResult();
        }
        public static async Task SetHintIdForKana(string kana, int hintId)
        {
            // The hint id is an int, so it is interpolated without quotes; only the kana text is
            // escaped.
            DB.ExecuteAsync($"UPDATE K set HINTID = {hintId} where J = '{EscapeSql(kana)}'").GetAwaiter().GetResult();
        }
        public static async Task EditWordEnglish(string j, string newEng)
        {
            // The word is loaded by its J text and saved through the entity update. A null lookup
            // changes nothing and raises no error.
            W w = await DB.GetWordWithJ(j).ConfigureAwait(false);
            if (w != null)
            {
                w.ENG = newEng;
                await DB.UpdateAsync(w).ConfigureAwait(false);
            }
        }

        public static async Task UpdateHintData(int id, string data)
        {
            // The hint is loaded only to confirm it exists; the change itself is written as raw
            // SQL keyed on id.
            var h = await DB.GetHint(id).ConfigureAwait(false);
            if (h != null)
            {
                DB.ExecuteAsync($"UPDATE hint set data = '{EscapeSql(data)}' where id = {id}").GetAwaiter().GetResult();
            }
        }

        public static async Task EditWordSubtype(string j, string newSubtype)
        {
            // This follows the same load-then-update pattern as EditWordEnglish, but writes
            // SUBTYPE.
            W w = await DB.GetWordWithJ(j).ConfigureAwait(false);
            if (w != null)
            {
                w.SUBTYPE = newSubtype;
                await DB.UpdateAsync(w).ConfigureAwait(false);
            }
        }
        public static async Task EditKanaCordsAndRels(string kana, string newCords, string newRels)
        {
            K k = await DB.GetKana(kana).ConfigureAwait(false);
            if (k != null)
            {
                // The row key depends on the schema. Old-data databases are matched on the pk
                // column using k.PK, and all others on the id column using k.id.
                if (App.OldData)
                {
                    DB.ExecuteAsync($"UPDATE K set CORDS = '{EscapeSql(newCords)}', RELS = '{EscapeSql(newRels)}' where pk = {k.PK}").GetAwaiter().GetResult();
                }
                else
                {
                    DB.ExecuteAsync($"UPDATE K set CORDS = '{EscapeSql(newCords)}', RELS = '{EscapeSql(newRels)}' where id = {k.id}").GetAwaiter().GetResult();
                }
            }
        }
        public static async Task EditKanaRels(string kana, string newRels)
        {
            // Unlike EditKanaCordsAndRels, this saves through UpdateAsync on the loaded entity, so
            // it needs no branch on App.OldData.
            K k = await DB.GetKana(kana).ConfigureAwait(false);
            if (k != null)
            {
                k.RELS = newRels;
                await DB.UpdateAsync(k).ConfigureAwait(false);
            }
        }

        private static async Task MigrateOldJ3DataIfNeeded()
        {
            // The title of group 45 is the signal here. Only when it equals "Larger Numbers" are
            // the eight group titles rewritten and the prog unids reset; otherwise nothing
            // changes.
            var stage11 = await DB.GetGroupWithPk(45).ConfigureAwait(false);
            if (stage11.detailTitle == "Larger Numbers")
            {
                await SetDetailTitleForG(45, "か, き, く, け, こ").ConfigureAwait(false);
                await SetDetailTitleForG(17, "な, に, ぬ, ね, の").ConfigureAwait(false);
                await SetDetailTitleForG(53, "ら, り, る, れ, ろ").ConfigureAwait(false);
                await SetDetailTitleForG(36, "りゃ, りゅ, りょ").ConfigureAwait(false);

                await SetDetailTitleForG(47, "ア, イ, ウ, エ, オ").ConfigureAwait(false);

                await SetDetailTitleForG(61, "カ, キ, ク, ケ, コ").ConfigureAwait(false);

                await SetDetailTitleForG(22, "ラ, リ, ル, レ, ロ").ConfigureAwait(false);

                await SetDetailTitleForG(15, "ヤ, ユ, ヨ, ワ, ヲ, ン").ConfigureAwait(false);

                // This runs last, after all the title rewrites, and touches every kana's prog row.
                await SetAllProgUnids().ConfigureAwait(false);
            }

        }

        private static async Task FixLevelNumsAndTitlesInGTable()
        {
            //list had dupe level num issue on some installations so fix this
            List<G> groups = await DB.GetAllGroups().ConfigureAwait(false);
            // This becomes true if any of the three level anchors is found at the wrong L. Only
            // then is the renumber pass below run.
            bool hadErrors = false;
            // Each level is found by its anchor group: sort order 1 with a known icon, expected at
            // L 1 for hiragana, L 2 for katakana and L 3 for kanji. Rows on a wrong level are
            // first moved to a parking value (10000, 20000 or 30000) and later mapped down, so two
            // levels that swapped places do not collide. For example, with hiragana at L 2 and
            // katakana at L 1: the L 2 rows go to 10000, the katakana rows at L 1 go to 20000, and
            // then 10000 becomes 1 and 20000 becomes 2.
            G hir = groups.Where(o => o.sortOrder == 1 && o.iconChar == "あ").FirstOrDefault();
            if (hir != null)
            {
                if (hir.l != 1)
                {
                    hadErrors = true;
                    // Every row at the anchor's old level moves, whatever its icon. The level is
                    // read from the list loaded before any update.
                    DB.ExecuteAsync($"UPDATE G set L = 10000 where L = {hir.l}").GetAwaiter().GetResult();
                }
            }
            G kat = groups.Where(o => o.sortOrder == 1 && o.iconChar == "ア").FirstOrDefault();
            if (kat != null)
            {
                if (kat.l != 2)
                {
                    hadErrors = true;
                    // Only the rows at that level whose icon is entirely katakana are moved,
                    // chosen by pk from the in-memory list. Other groups that share the level stay
                    // put.
                    var katPks = groups.Where(o => o.l == kat.l && IsKatakanaIcon(o.iconChar)).Select(o => o.pk);
                    DB.ExecuteAsync($"UPDATE G set L = 20000 where pk in ({string.Join(",", katPks)})").GetAwaiter().GetResult();
                }
            }
            G kan = groups.Where(o => o.sortOrder == 1 && o.iconChar == "一").FirstOrDefault();
            if (kan != null)
            {
                if (kan.l != 3)
                {
                    hadErrors = true;
                    DB.ExecuteAsync($"UPDATE G set L = 30000 where L = {kan.l}").GetAwaiter().GetResult();
                }
            }
            // The parking values are mapped back in order, and the list is reloaded so the title
            // fixes below see the corrected L values.
            if (hadErrors)
            {
                DB.ExecuteAsync($"UPDATE G set L = 1 where L = 10000").GetAwaiter().GetResult();
                DB.ExecuteAsync($"UPDATE G set L = 2 where L = 20000").GetAwaiter().GetResult();
                DB.ExecuteAsync($"UPDATE G set L = 3 where L = 30000").GetAwaiter().GetResult();

                groups = await DB.GetAllGroups().ConfigureAwait(false);
            }

            // Each call updates a group only when its icon, L and sort order all match. This is
            // how a repeated icon stays apart, such as "歳" at sort orders 8 and 12 on level 3, or
            // "は" on levels 1 and 3.
            FixGTitleWithIconAndOrder(groups, "あ", 1, 1, "あ, い, う, え, お");
            FixGTitleWithIconAndOrder(groups, "か", 1, 2, "か, き, く, け, こ");
            FixGTitleWithIconAndOrder(groups, "が", 1, 3, "が, ぎ, ぐ, げ, ご");
            FixGTitleWithIconAndOrder(groups, "さ", 1, 4, "さ, し, す, せ, そ");
            FixGTitleWithIconAndOrder(groups, "ざ", 1, 5, "ざ, じ, ず, ぜ, ぞ");
            FixGTitleWithIconAndOrder(groups, "た", 1, 6, "た, ち, つ, て, と");
            FixGTitleWithIconAndOrder(groups, "だ", 1, 7, "だ, ぢ, づ, で, ど");
            FixGTitleWithIconAndOrder(groups, "な", 1, 8, "な, に, ぬ, ね, の");
            FixGTitleWithIconAndOrder(groups, "は", 1, 9, "は, ひ, ふ, へ, ほ");
            FixGTitleWithIconAndOrder(groups, "ば", 1, 10, "ば, び, ぶ, べ, ぼ");
            FixGTitleWithIconAndOrder(groups, "ぱ", 1, 11, "ぱ, ぴ, ぷ, ぺ, ぽ");
            FixGTitleWithIconAndOrder(groups, "ま", 1, 12, "ま, み, む, め, も");
            FixGTitleWithIconAndOrder(groups, "ら", 1, 13, "ら, り, る, れ, ろ");
            FixGTitleWithIconAndOrder(groups, "や", 1, 14, "や, ゆ, よ, わ, を, ん");

            FixGTitleWithIconAndOrder(groups, "きゃ", 1, 15, "きゃ, きゅ, きょ");
            FixGTitleWithIconAndOrder(groups, "ぎゃ", 1, 16, "ぎゃ, ぎゅ, ぎょ");
            FixGTitleWithIconAndOrder(groups, "しゃ", 1, 17, "しゃ, しゅ, しょ");
            FixGTitleWithIconAndOrder(groups, "じゃ", 1, 18, "じゃ, じゅ, じょ");
            FixGTitleWithIconAndOrder(groups, "ちゃ", 1, 19, "ちゃ, ちゅ, ちょ");
            FixGTitleWithIconAndOrder(groups, "にゃ", 1, 20, "にゃ, にゅ, にょ");
            FixGTitleWithIconAndOrder(groups, "ひゃ", 1, 21, "ひゃ, ひゅ, ひょ");
            FixGTitleWithIconAndOrder(groups, "びゃ", 1, 22, "びゃ, びゅ, びょ");
            FixGTitleWithIconAndOrder(groups, "ぴゃ", 1, 23, "ぴゃ, ぴゅ, ぴょ");
            FixGTitleWithIconAndOrder(groups, "みゃ", 1, 24, "みゃ, みゅ, みょ");
            FixGTitleWithIconAndOrder(groups, "りゃ", 1, 25, "りゃ, りゅ, りょ");

            FixGTitleWithIconAndOrder(groups, "ア", 2, 1, "ア, イ, ウ, エ, オ");
            FixGTitleWithIconAndOrder(groups, "カ", 2, 2, "カ, キ, ク, ケ, コ");
            FixGTitleWithIconAndOrder(groups, "ガ", 2, 3, "ガ, ギ, グ, ゲ, ゴ");
            FixGTitleWithIconAndOrder(groups, "サ", 2, 4, "サ, シ, ス, セ, ソ");
            FixGTitleWithIconAndOrder(groups, "ザ", 2, 5, "ザ, ジ, ズ, ゼ, ゾ");
            FixGTitleWithIconAndOrder(groups, "タ", 2, 6, "タ, チ, ツ, テ, ト");
            FixGTitleWithIconAndOrder(groups, "ダ", 2, 7, "ダ, ヂ, ヅ, デ, ド");
            FixGTitleWithIconAndOrder(groups, "ナ", 2, 8, "ナ, ニ, ヌ, ネ, ノ");
            FixGTitleWithIconAndOrder(groups, "ハ", 2, 9, "ハ, ヒ, フ, ヘ, ホ");
            FixGTitleWithIconAndOrder(groups, "バ", 2, 10, "バ, ビ, ブ, ベ, ボ");
            FixGTitleWithIconAndOrder(groups, "パ", 2, 11, "パ, ピ, プ, ペ, ポ");
            FixGTitleWithIconAndOrder(groups, "マ", 2, 12, "マ, ミ, ム, メ, モ");
            FixGTitleWithIconAndOrder(groups, "ラ", 2, 13, "ラ, リ, ル, レ, ロ");
            FixGTitleWithIconAndOrder(groups, "ヤ", 2, 14, "ヤ, ユ, ヨ, ワ, ヲ, ン");

            FixGTitleWithIconAndOrder(groups, "キャ", 2, 15, "キャ, キュ, キョ");
            FixGTitleWithIconAndOrder(groups, "ギャ", 2, 16, "ギャ, ギュ, ギョ");
            FixGTitleWithIconAndOrder(groups, "シャ", 2, 17, "シャ, シュ, ショ");
            FixGTitleWithIconAndOrder(groups, "ジャ", 2, 18, "ジャ, ジュ, ジョ");
            FixGTitleWithIconAndOrder(groups, "チャ", 2, 19, "チャ, チュ, チョ");
            FixGTitleWithIconAndOrder(groups, "ニャ", 2, 20, "ニャ, ニュ, ニョ");
            FixGTitleWithIconAndOrder(groups, "ヒャ", 2, 21, "ヒャ, ヒュ, ヒョ");
            FixGTitleWithIconAndOrder(groups, "ビャ", 2, 22, "ビャ, ビュ, ビョ");
            FixGTitleWithIconAndOrder(groups, "ピャ", 2, 23, "ピャ, ピュ, ピョ");
            FixGTitleWithIconAndOrder(groups, "ミャ", 2, 24, "ミャ, ミュ, ミョ");
            FixGTitleWithIconAndOrder(groups, "リャ", 2, 25, "リャ, リュ, リョ");


            // Level 3 mixes word-list titles and topic titles, each placed by its icon and sort
            // order.
            FixGTitleWithIconAndOrder(groups, "一", 3, 1, "一, 二, 三, 半, 時");
            FixGTitleWithIconAndOrder(groups, "です", 3, 2, "Affirmative Statements");
            FixGTitleWithIconAndOrder(groups, "本", 3, 3, "日本, アメリカ, 人, 学生, 先生");
            FixGTitleWithIconAndOrder(groups, "人", 3, 4, "Nationalities");
            FixGTitleWithIconAndOrder(groups, "私", 3, 5, "私,あなた,さん,アダム,ひろし");
            FixGTitleWithIconAndOrder(groups, "は", 3, 6, "Specifying the Subject");
            FixGTitleWithIconAndOrder(groups, "六", 3, 7, "四,五,六,医者,歳");
            FixGTitleWithIconAndOrder(groups, "歳", 3, 8, "Telling age");
            FixGTitleWithIconAndOrder(groups, "十", 3, 9, "七,八,九,十,ゼロ");
            FixGTitleWithIconAndOrder(groups, "十一", 3, 10, "Larger Numbers");
            FixGTitleWithIconAndOrder(groups, "何", 3, 11, "Exception Ages");
            FixGTitleWithIconAndOrder(groups, "歳", 3, 12, "Large Numbers With Ages");
            FixGTitleWithIconAndOrder(groups, "今日", 3, 13, "Greetings");
            FixGTitleWithIconAndOrder(groups, "か", 3, 14, "Asking Questions");
            FixGTitleWithIconAndOrder(groups, "これ", 3, 15, "これ,それ,あれ,今,そう");
            FixGTitleWithIconAndOrder(groups, "今", 3, 16, "Asking What");
            FixGTitleWithIconAndOrder(groups, "はい", 3, 17, "電話,あの,ええ,はい,いいえ");
            FixGTitleWithIconAndOrder(groups, "あの", 3, 18, "Yes that#s right");
            FixGTitleWithIconAndOrder(groups, "万", 3, 19, "百,千,万,いくら,円");
            FixGTitleWithIconAndOrder(groups, "円", 3, 20, "How much is that?");
            FixGTitleWithIconAndOrder(groups, "番号", 3, 21, "番号,留学生,友達,お学生,仕事");
            FixGTitleWithIconAndOrder(groups, "傘", 3, 22, "四時,七時,九時,高校,傘");
            FixGTitleWithIconAndOrder(groups, "時", 3, 23, "Telling Time");
            FixGTitleWithIconAndOrder(groups, "犬", 3, 24, "ペン,犬,猫,鞄,車");
            FixGTitleWithIconAndOrder(groups, "の", 3, 25, "Expressing Possession");
        }

        /// <summary>
        /// On a match, this writes the title by pk and prints it to the console. On a miss, it
        /// prints the level and sort order of the first group with that icon next to the expected
        /// ones, and writes nothing.
        /// </summary>
        private static void FixGTitleWithIconAndOrder(List<G> allGroups, string icon, int l, int sortOrder, string newDetailTitle)
        {
            G g = allGroups.Where(o => o.iconChar == icon && o.l == l && o.sortOrder == sortOrder).FirstOrDefault();
            if (g != null)
            {
                DB.ExecuteAsync($"UPDATE G set detailTitle = \"{newDetailTitle}\" where pk = {g.pk}").GetAwaiter().GetResult();
                Console.WriteLine(newDetailTitle);
            }
            else
            {
                G g1 = allGroups.Where(o => o.iconChar == icon).FirstOrDefault();
                if (g1 != null)
                {
                    Console.WriteLine($"{icon} expects l: {l}, sortOrder: {sortOrder} but was {g1.l}, {g1.sortOrder}");
                }
            }
        }

        /// <summary>
        /// This overload matches on icon and sort order only, ignoring the level, and updates the
        /// first match by pk.
        /// </summary>
        private static async Task FixGTitleWithIconAndOrder(List<G> allGroups, string icon, int sortOrder, string newDetailTitle)
        {
            G g = allGroups.Where(o => o.iconChar == icon && o.sortOrder == sortOrder).FirstOrDefault();
            if (g != null)
            {
                DB.ExecuteAsync($"UPDATE G set detailTitle = \"{newDetailTitle}\" where pk = {g.pk}").GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// This selects the group by its current detail title together with its icon, then renames
        /// the first match.
        /// </summary>
        private static async Task FixGTitleWithIconCheck(List<G> allGroups, string detailtitle, string icon, string newDetailTitle)
        {
            G g = allGroups.Where(o => o.detailTitle == detailtitle && o.iconChar == icon).FirstOrDefault();
            if (g != null)
            {
                DB.ExecuteAsync($"UPDATE G set detailTitle = \"{newDetailTitle}\" where pk = {g.pk}").GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// This checks that the group exists, then writes the escaped title by PK. A missing pk is
        /// skipped.
        /// </summary>
        private static async Task SetDetailTitleForG(int pk, string newDetailTitle)
        {
            G group = await DB.GetGroupWithPk(pk).ConfigureAwait(false);
            if (group != null)
            {
                DB.ExecuteAsync($"UPDATE G set DETAILTITLE = '{EscapeSql(newDetailTitle)}' where PK = {pk}").GetAwaiter().GetResult();
            }
        }

        private static async Task SetAllProgUnids()
        {
            // For every kana row, this sets the CLOUDUNID of the prog whose id is the kana's PROG
            // value to "k" followed by its J text; for example kana "か" gives "kか". The rows are
            // processed one at a time.
            List<K> kanaBits = await DB.GetKanas().ConfigureAwait(false);
            kanaBits.ForEach(o => { SetProgUnidWithId(o.PROG, "k" + o.J).GetAwaiter().GetResult(); });
        }
        private static async Task SetProgUnidWithId(int id, string newUnid)
        {
            // Kana whose PROG id has no prog row are skipped.
            Prog prog = await DB.GetProg(id).ConfigureAwait(false);
            if (prog != null)
            {
                prog.CLOUDUNID = newUnid;
                await DB.UpdateAsync(prog).ConfigureAwait(false);
            }
        }

        private static bool IsKatakanaIcon(string icon)
        {
            // This is true only for a non-empty string whose every char lies in U+30A0 to U+30FF.
            // So "ア" and "キャ" qualify, while "あ", "一" and an empty or null icon do not.
            return !string.IsNullOrEmpty(icon) && icon.All(c => c >= '\u30A0' && c <= '\u30FF');
        }

        private static string EscapeSql(string value)
        {
            // This doubles each single quote so the value can sit inside '...' in SQLite, turning
            // it's into it''s. A null input returns null.
            return value?.Replace("'", "''");
        }
    }
}
