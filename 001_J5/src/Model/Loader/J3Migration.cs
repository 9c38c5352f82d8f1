/*
 * Runs one-off corrections and content seeding against the app's database through the static DB
 * class. It sets group types, fixes the English, furigana strings and types of words, renames prog
 * unids, inserts hint records and links them to kana and grammar rows, flags hiragana-only kana,
 * reassigns level keys and rebuilds each word's J value. Each public method is a self-contained
 * pass that loads rows, changes them in memory and writes them back with UpdateAsync or
 * UpdateAllAsync. Most failed lookups only print a "not found" line to the console, while the prog
 * and hint methods send caught exceptions to the server through ServerHelper instead of rethrowing
 * them.
 */
using J5.Model.SQLEntities;
using J5.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Helpers;

namespace J5.Model.Loader
{
    /// <summary>
    /// Keeps no state between calls, and the passes share nothing but the database. Running a pass
    /// again therefore relies on its own guards, such as the null gType check, the hint existence
    /// check or the backslash test, to limit what it changes a second time.
    /// </summary>
    public static class J3Migration
    {

        /// <summary>
        /// Gives every group that has no gType exactly one type, chosen in priority order: "kana"
        /// if the group has any kana rows, otherwise "voc" if it has any word rows, otherwise
        /// "gram".
        /// </summary>
        public static async Task SetGroupTypes()
        {
            // Only this first fetch is awaited. Everything after it runs inside a List.ForEach
            // lambda, which is a plain Action, so the per-group calls block with GetResult and
            // groups are handled one at a time in list order.
            var groups = await DB.GetAllGroups().ConfigureAwait(false);
            groups.ForEach(o =>
            {
                // Groups whose gType is already set are skipped entirely. A second run therefore
                // only touches groups that are still untyped, for example because AddTypeToG
                // failed on them the first time.
                if (o.gType == null)
                {

                    // Prints the group's title and detail title before its type, so the console
                    // shows each group followed by an indented line naming the type it was given.
                    Console.WriteLine(o.title + " | " + o.detailTitle);
                    bool didFindType = false;
                    // Kana rows are checked first. A group that has both kana rows and word rows
                    // is typed "kana", and its words are never queried. A null or empty kana list
                    // counts as having no kana.
                    var kanas = DB.GetKanas(o.pk).GetAwaiter().GetResult();
                    if (kanas != null && kanas.Count > 0)
                    {
                        DB.AddTypeToG(o.pk, "kana").GetAwaiter().GetResult();
                        Console.WriteLine("   kana");
                        didFindType = true;
                    }

                    //vocabulary
                    if (!didFindType)
                    {
                        // Word rows are fetched only when no kana was found. The same
                        // null-or-empty rule applies, and a group with at least one word gets
                        // "voc".
                        var words = DB.GetWords(o.pk).GetAwaiter().GetResult();
                        if (words != null && words.Count > 0)
                        {
                            DB.AddTypeToG(o.pk, "voc").GetAwaiter().GetResult();
                            Console.WriteLine("   voc");

                            didFindType = true;
                        }
                    }

                    //grammar
                    if (!didFindType)
                    {
                        // This is the unconditional fallback. Any group with neither kana nor
                        // words becomes "gram", so after this pass no group that was checked keeps
                        // a null type unless one of the AddTypeToG calls failed.
                        DB.AddTypeToG(o.pk, "gram").GetAwaiter().GetResult();
                        Console.WriteLine("   gram");

                        didFindType = true;
                    }
                }
            });
        }

        /// <summary>
        /// Cleans stored English text, then rewrites specific number and adjective entries. The
        /// later steps depend on order: SetWordType finds words by the J values that FixWord has
        /// just written.
        /// </summary>
        public static async Task FixMispellingsEtc()
        {
            // Loads every word once. The backslash cleanup below edits these in-memory objects and
            // saves only the ones it changed.
            var allWords = await DB.GetAllWords().ConfigureAwait(false);
            allWords.ForEach(o =>
            {
                // The C# literal "\\'" is a backslash followed by an apostrophe, so stored English
                // such as don\'t becomes don't. Contains is called on ENG directly, so every
                // word's ENG must be non-null for this pass to run.
                if (o.ENG.Contains("\\'"))
                {
                    o.ENG = o.ENG.Replace("\\'", "'");
                    // Each changed word is saved on its own, with a blocking wait, because the
                    // surrounding ForEach lambda cannot await. Unchanged words are not written.
                    DB.UpdateAsync(o).GetAwaiter().GetResult();
                }
            });

            // Each number word is found by its kanji and kana pair. Passing "" as the last
            // argument sets SUBTYPE to an empty string, so any subtype these entries had before is
            // cleared.
            await SetEnglishForWord("一", "いち", "one", "").ConfigureAwait(false);
            await SetEnglishForWord("二", "に", "two", "").ConfigureAwait(false);
            await SetEnglishForWord("三", "さん", "three", "").ConfigureAwait(false);
            await SetEnglishForWord("四", "よん", "four", "").ConfigureAwait(false);
            await SetEnglishForWord("五", "ご", "five", "").ConfigureAwait(false);
            await SetEnglishForWord("六", "ろく", "six", "").ConfigureAwait(false);
            await SetEnglishForWord("七", "なな", "seven", "").ConfigureAwait(false);
            await SetEnglishForWord("八", "はち", "eight", "").ConfigureAwait(false);
            await SetEnglishForWord("九", "きゅう", "nine", "").ConfigureAwait(false);
            await SetEnglishForWord("十", "じゅう", "ten", "").ConfigureAwait(false);
            // 人 read as じん is the only entry here that gets a non-empty subtype, "suffix",
            // matching its use after country names in the Nationalities hint.
            await SetEnglishForWord("人", "じん", "person", "suffix").ConfigureAwait(false);
            // AddPronunToWord fetches the word again after SetEnglishForWord has saved it. The
            // pronunciation is therefore written on top of the English and subtype set one line
            // earlier, rather than onto an older copy of the row.
            await AddPronunToWord("人", "じん", "じん").ConfigureAwait(false);



            // FixWord finds each word by its current J, writes the new J and derives KJ and K from
            // it. For example, "きれい (な)" becomes J "きれい", with KJ and K computed from that string
            // by FuriganaHelper. SUBTYPE is also reset to "".
            await FixWord("きれい (な)", "きれい", "beautiful; clean").ConfigureAwait(false);
            await FixWord("賑[にぎ]やか", "賑[にぎ]やか", "busy; bustling").ConfigureAwait(false);
            await FixWord("静[しず]か", "静[しず]か", "quiet").ConfigureAwait(false);
            await FixWord("嫌[きら]い", "嫌[きら]い", "to dislike").ConfigureAwait(false);
            await FixWord("大[だい]嫌[きら]い", "大[だい]嫌[きら]い", "to hate").ConfigureAwait(false);

            // These calls must come after the FixWord calls, because they look words up by J.
            // "きれい" only matches once FixWord has renamed the entry stored as "きれい (な)".
            await SetWordType("嫌[きら]い", "naAdj").ConfigureAwait(false);
            await SetWordType("きれい", "naAdj").ConfigureAwait(false);
            await SetWordType("賑[にぎ]やか", "naAdj").ConfigureAwait(false);
            await SetWordType("静[しず]か", "naAdj").ConfigureAwait(false);
            // 好[す]き and 大[だい]好[す]き are not passed to FixWord, so they are found by whatever J they
            // already have. If either is missing, only a "not found" line is printed.
            await SetWordType("好[す]き", "naAdj").ConfigureAwait(false);
            await SetWordType("大[だい]好[す]き", "naAdj").ConfigureAwait(false);
            await SetWordType("大[だい]嫌[きら]い", "naAdj").ConfigureAwait(false);
        }

        /// <summary>
        /// Renames prog rows whose CLOUDUNID ends in " (な)" to the same unid without that suffix.
        /// This matches the FixWord renames of the same words.
        /// </summary>
        public static async Task FixProgMismatchWithNaWords()
        {
            // Each call catches and reports its own exceptions, so a failure on one word does not
            // stop the renames after it. A prog that is not found is skipped without any output.
            await ChangeProgUnidIfExists("きれい (な)", "きれい").ConfigureAwait(false);
            await ChangeProgUnidIfExists("賑やかにぎやか (な)", "賑やかにぎやか").ConfigureAwait(false);
            await ChangeProgUnidIfExists("大嫌いだいきらい (な)", "大嫌いだいきらい").ConfigureAwait(false);
            await ChangeProgUnidIfExists("嫌いきらい (な)", "嫌いきらい").ConfigureAwait(false);
            await ChangeProgUnidIfExists("静かしずか (な)", "静かしずか").ConfigureAwait(false);
        }

        /// <summary>
        /// Finds a word by its kanji and kana pair and overwrites only its PRONUN field. Its
        /// English, type and subtype are left unchanged.
        /// </summary>
        private static async Task AddPronunToWord(string kj, string k, string pronun)
        {
            var aWord = await DB.GetWord(kj, k).ConfigureAwait(false);
            if (aWord != null)
            {
                aWord.PRONUN = pronun;
                await DB.UpdateAsync(aWord).ConfigureAwait(false);
            }
            else
            {
                Console.WriteLine(kj + " | " + k + " not found");
            }

        }
        /// <summary>
        /// Overwrites both ENG and SUBTYPE. Because specialType defaults to "", leaving it out
        /// clears any subtype already stored rather than keeping it.
        /// </summary>
        private static async Task SetEnglishForWord(string kj, string k, string newEng, string specialType = "")
        {
            var aWord = await DB.GetWord(kj, k).ConfigureAwait(false);
            if (aWord != null)
            {
                aWord.ENG = newEng;
                aWord.SUBTYPE = specialType;
                await DB.UpdateAsync(aWord).ConfigureAwait(false);
            }
            else
            {
                Console.WriteLine(kj + " | " + k + " not found");
            }


        }

        /// <summary>
        /// Moves a prog row from oldUnid to newUnid by rewriting its CLOUDUNID and saving it. If no
        /// prog has oldUnid, nothing happens, so repeating a call after it has succeeded is a
        /// no-op.
        /// </summary>
        private static async Task ChangeProgUnidIfExists(string oldUnid, string newUnid)
        {
            try
            {
                var prog = await DB.GetProg(oldUnid).ConfigureAwait(false);
                // Unlike the word helpers, a missing prog produces no console line. Only
                // exceptions are reported.
                if (prog != null)
                {
                    prog.CLOUDUNID = newUnid;
                    await DB.UpdateAsync(prog).ConfigureAwait(false);
                }

            }
            catch (Exception e)
            {
                // The exception text is sent to the server under this method's name and is not
                // rethrown, so callers always see the task complete normally.
                await ServerHelper.SendCommentAsync("ChangeProgUnidIfExists", e.ToString()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds a word by its current J and replaces J, KJ, K, ENG and SUBTYPE together. When oldJ
        /// and j are equal, as for 静[しず]か, only the derived fields, English and subtype actually
        /// change.
        /// </summary>
        private static async Task FixWord(string oldJ, string j, string newEng, string specialType = "")
        {
            var aWord = await DB.GetWordWithJ(oldJ).ConfigureAwait(false);
            if (aWord != null)
            {
                aWord.J = j;
                // KJ and K are computed from the new J by FuriganaHelper instead of being passed
                // in. This keeps the three fields consistent with each other, and any reading
                // change has to be expressed in the furigana string j.
                aWord.KJ = FuriganaHelper.KanjiFromFuriganaString(j);
                aWord.K = FuriganaHelper.KanaFromFuriganaString(j);
                aWord.ENG = newEng;
                // SUBTYPE is overwritten even when no specialType is given, so it becomes "" by
                // default.
                aWord.SUBTYPE = specialType;

                await DB.UpdateAsync(aWord).ConfigureAwait(false);
            }
            else
            {
                Console.WriteLine(oldJ + " not found");
            }
        }

        /// <summary>
        /// Finds a word by J and changes only its SUBTYPE, leaving ENG and TYPE as they are. A
        /// missing word only produces a console line.
        /// </summary>
        private static async Task AddSpecialType(string j, string specialType)
        {
            var aWord = await DB.GetWordWithJ(j).ConfigureAwait(false);
            if (aWord != null)
            {

                aWord.SUBTYPE = specialType;

                await DB.UpdateAsync(aWord).ConfigureAwait(false);

            }
            else
            {
                Console.WriteLine(j + " not found");
            }
        }

        /// <summary>
        /// Finds a word by J and changes only its TYPE. FixMispellingsEtc uses it to mark the
        /// な-adjective entries as "naAdj".
        /// </summary>
        private static async Task SetWordType(string j, string wordType)
        {
            var aWord = await DB.GetWordWithJ(j).ConfigureAwait(false);
            if (aWord != null)
            {
                aWord.TYPE = wordType;

                await DB.UpdateAsync(aWord).ConfigureAwait(false);

            }
            else
            {
                Console.WriteLine(j + " not found");
            }
        }


        /// <summary>
        /// Collects the sentences linked to a grammar row through the three-S rows stored under
        /// gr.pk. Each row's NineS value is looked up as a sentence.
        /// </summary>
        public static async Task<List<S>> GetSentsViaThreeSTableForJ3Data(Gr gr)
        {
            List<S> returnSents = new List<S>();

            // Only this fetch is awaited. The per-row sentence fetches below block inside ForEach,
            // so sentences are loaded one after another.
            var threeSs = await DB.GetThreeSs(gr.pk).ConfigureAwait(false);

            // A null result from GetThreeSs is treated the same as an empty one: the method
            // returns an empty list.
            if (threeSs != null) {
                threeSs.ForEach(o => {
                    // Sentences keep the order of the three-S rows. A NineS value that matches no
                    // sentence is dropped, and two rows pointing at the same sentence add it
                    // twice.
                    var aSent = DB.GetSent(o.NineS).GetAwaiter().GetResult();
                    if (aSent != null) {
                        returnSents.Add(aSent);
                    }
                });
            }

            // The result is never null. A grammar row with no links gives an empty list.
            return returnSents;
        }


        /// <summary>
        /// Seeds all hint records in a fixed sequence and links each one to a kana or grammar row.
        /// Every call checks whether its hint id already exists, so running this again does nothing
        /// for ids that are already stored. Kana hints use ids 1 to 6 and grammar hints use ids 7
        /// to 53, so the two kinds never share an id. In every call, the leading digit of the sort
        /// order equals the level argument, and the rest counts up from 1 within that level.
        /// </summary>
        public static async Task AddHintsToJ3()
        {
            // Arguments in order are the kana string, hint id 1, sort order 10001, level 1, lesson
            // 1, the title and the data string, which is stored exactly as written.
            await AddHintToKana("あ", 1, 10001, 1, 1, "Writing Lessons", "g1|n|ph..40|n|h90..i1_WritingLessons.png|n||n|d..Each new character has a writing lesson.\n\nDraw each stroke from the 「green」 to the {red} dots.\n\nThe writing lessons are optional and can be turned off in the settings menu.").ConfigureAwait(false);
            await AddHintToKana("き", 54, 10002, 1, 2, "Handwritten vs. Typed Text", "g1\nph..40\nh85..i7_HandvsTyped.png\nh5..\n\nd..Several hiragana characters, like <き>and <り>, are written differently than they appear in typed text similar to <a> and <g>.").ConfigureAwait(false);
            await AddHintToKana("が", 2, 10003, 1, 3, "Dakuten", "g1|n|ph..40|n|h90..i2_DiacriticalMarks.png|n||n|d..Two diagonal strokes, called dakuten, are added to certain characters to indicate a voiced pronunciation.\n\nFor example ＜が＞ is pronounced ＜ga＞ instead of <ka>.\n\nDakuten writing lessons are disabled by default and can be enabled in the settings menu.").ConfigureAwait(false);
            await AddHintToKana("ぱ", 3, 10004, 1, 11, "Handakuten", "g1|n|ph..40|n|h90..i3_CircleMarks.png|n||n|d..A circle, called handakuten, is added to は,ひ, ふ, へ, and ほto indicate a pronunciation starting with ＜p＞.\n\nFor example ＜ぱ＞ is pronounced ＜pa＞ instead of <ha>.").ConfigureAwait(false);
            await AddHintToKana("きゃ", 4, 10005, 1, 15, "Contracted Sounds", "g1|n|ph..40|n|h70..i4_ContractedSounds.png|n|h5..|n||n|d..A small や, ゆ, or よ is added to a hiragana to form a contracted sound.\n\nFor example, ＜きゃ＞ is pronounced ＜kya＞ instead of <kiya>.").ConfigureAwait(false);
            // The katakana hints switch to level 2, and their sort order restarts at 20001.
            await AddHintToKana("ツ", 5, 20001, 2, 6, "シ and ツ", "g1|n|ph..40|n|h70..i5_ShivsTsu.png|n||n|d..Katakana ＜シ＞ and <ツ> are very similar and can easily be confused.\n\nOne easy way to tell them apart is to remember that ＜シ＞ is written top to bottom like it’s hiragana counterpart ＜し＞.  And <ツ> is written left to right like the hiragana <つ>.").ConfigureAwait(false);
            await AddHintToKana("ン", 6, 20002, 2, 14, "ソ and ン", "g1|n|ph..40|n|h80..i6_SoVsN.png|n|h5..|n||n|d..Katakana ＜ソ＞ and <ン> are also very similar and can easily be confused.\n\n＜ソ＞ is written left to right like it’s hiragana counterpart ＜そ＞.  And <ン> is written top to bottom like the hiragana <ん>.").ConfigureAwait(false);

            // Arguments in order are the grammar unid, the group pk 44, hint id 7, sort order
            // 30001, level 3, lesson 2, the title and the data string. The unid later becomes the
            // prog unid "g_j3_です".
            await AddHintToGram("j3_です", 44, 7, 30001, 3, 2, "Affirmative Statements", "g1\nh5..\nh30..fky..cblack..＜二[に]＞{時[じ]}「半[はん]」<です>。\nh10..\nh15..fe..cdgray..<It is> 「half past」 ＜two＞ {o’clock}.\nh8..\nD..Use ＜です＞ at the end of a sentence to make an affirmative statement.\\n\\n＜です＞ is often pronounced ＜des＞ instead of ＜desu＞.").ConfigureAwait(false);
            await AddHintToGram("j3_人[じん]", 2, 8, 30002, 3, 4, "Nationalities", "g1\nh5..\nh30..fky..cblack..＜日[に]本[ほん]＞<人[じん]>「です」。\nh10..\nh15..fe..cdgray..「(I) am」 ＜Japan＞<ese>.\nh8..\nD..To specify one’s nationality, use the suffix <人> after a country name.").ConfigureAwait(false);
            await AddHintToGram("j3_は", 22, 9, 30003, 3, 6, "Specifying the Subject", "g1\nh5..\nh30..fky..cblack..＜ひろし＞『さん』<は>「日[に]本[ほん]人[じん]」{です}。\nh10..\nh15..fe..cdgray..『Mr.』 ＜Hiroshi＞ {is} 「Japanese」.\nh8..\nD..A subject is often not specified unless needing to clarify what you are talking about.  This can be done using the format: ＜X＞ <は> 「Y」 {です}.\\n\\nWhen used like this, <は> is pronounced ‘wa’.").ConfigureAwait(false);
            await AddHintToGram("j3_歳", 5, 10, 30004, 3, 8, "Telling age", "g1\nh5..\nh30..fky..cblack..＜五[ご]＞{歳[さい]}<です>。\nh10..\nh15..fe..cdgray..<(I) am> ＜five＞ {years old}.\nh8..\nD..<です> is also used to say someone’s age.").ConfigureAwait(false);
            await AddHintToGram("j3_BigNums", 45, 11, 30005, 3, 10, "Larger Numbers", "g1\nh5..\nh30..fky..cblack..{三[さん]十[じゅう]}＜六[ろく]＞\nh10..\nh15..fe..cdgray..{thirty} ＜six＞\nh8..\nD..To form larger numbers, combine each element from largest to smallest.  Zeros are implied.").ConfigureAwait(false);
            await AddHintToGram("j3_BigNumsWithAge", 17, 12, 30006, 3, 12, "Large Numbers With Ages", "g1\nh5..\nh30..fky..cblack..＜三[さん]十[じゅう]一[いっ]＞「歳[さい]」{です}。\nh10..\nh15..fe..cdgray..{(I am)} ＜thirty one＞ 「years old」.\nh8..\nD..Practice larger numbers with ages.").ConfigureAwait(false);
            await AddHintToGram("j3_Questions", 61, 13, 30007, 3, 14, "Asking Questions", "g1\nh5..\nh30..fky..cblack..＜日[に]本[ほん]人[じん]＞「です」<か>。\nh10..\nh15..fe..cgray..「Are」 (you) ＜Japanese＞<?>\nh8..\nD..To ask a question, just add <か> to the end of a <です> statement.").ConfigureAwait(false);
            await AddHintToGram("j3_何[なん]", 47, 14, 30008, 3, 16, "Asking What", "g1\nh5..\nh30..fky..cblack..＜今[いま]＞『何[なん]』{時[じ]}「です」<か>。\nh10..\nh15..fe..cgray..『What』 {time} 「is it」 ＜now＞<?>\nh8..\nD..『何』 can be used to ask 『what』.").ConfigureAwait(false);
            await AddHintToGram("j3_そうです", 15, 15, 30009, 3, 18, "That#s right", "g1\nh5..\nh30..fky..cblack..＜あの＞、<そうです>。\nh10..\nh15..fe..cgray..＜Um.＞＜.＞ <that#s right>.\nh8..\nD..<そうです> is used say <that#s right>.\\n\\n『そうですか』 can be used to say 『is that right?』 or 『is that so?』.").ConfigureAwait(false);
            await AddHintToGram("j3_いくら", 36, 16, 30010, 3, 20, "How much is that?", "g1\nh5..\nh30..fky..cblack..＜それ＞、<いくら>「です」『か』。\nh10..\nh15..fe..cgray..<How much> 「is」 ＜that＞『?』\nh8..\nD..Use the question word <いくら> to ask how much something costs.").ConfigureAwait(false);
            await AddHintToGram("j3_時", 12, 17, 30011, 3, 23, "Telling Time", "g1\nh5..\nh30..fky..cblack..＜七[しち]＞<時[じ]>{です}。\nh10..\nh15..fe..cgray..{It is} ＜seven＞ <o’clock>.\nh8..\nD..Practice using the times with pronunciation exceptions to tell time.").ConfigureAwait(false);
            await AddHintToGram("j3_の", 53, 18, 30012, 3, 25, "Expressing Possession", "g1\nh5..\nh30..fky..cblack..＜それ＞は<私[わたし]の>{犬[いぬ]}「です」。\nh10..\nh15..fe..cgray..＜That＞ 「is」 <my> {dog}.\nh8..\nD..<の> is used to express possession with the format: owner の object.").ConfigureAwait(false);

            // The level-4 grammar hints begin here. Their ids continue from 19 and their sort
            // order restarts at 40001.
            await AddHintToGram("j3_るverbs", 79, 19, 40001, 4, 2, "る verbs", "g1\nh5..\nh30..fky..cblack..＜テレビ＞{を}「見[み]ます」。\nh10..\nh15..fe..cgray..(I) 「watch」 ＜TV＞.\nh8..\nD..There are two regular types of Japanese verbs.  The first type end in る like 見る.  To use these in the present and future tenses, replace the る with ます to make 「見ます」.\\n\\nTo make the sentence negative, use ません instead of ます.\\n\\nThe particle {を} is used by many verbs to indicate the direct object of the verb, when used like this {を} is pronounced like お.").ConfigureAwait(false);
            await AddHintToGram("j3_うverbs", 80, 20, 40002, 4, 4, "う verbs", "g1\nh5..\nh30..fky..cblack..＜日[に]本[ほん]語[ご]＞を<話[はな]します>。\n\nh10..\nh15..fe..cgray..(I) <speak> ＜Japanese＞.\nh8..\nD..The other regular type of verbs, う verbs, change the last kana before adding ます or ません.\\n\\nIf the verb ends with す like 話す the す changes to し and makes 話します.  A verb ending in む changes to み, く to き, and る to り.").ConfigureAwait(false);
            await AddHintToGram("j3_smallつ", 78, 21, 40003, 4, 5, "Double Consonants", "g1\nh5..\nh30..fky..cblack..＜が＞<っ>「こ」{う}\nh10..\nh15..fe..cgray..＜ga＞<k>「ko」{u}\nh8..\nD..A double consonant is written with a small <つ>.  The <っ> comes before the  duplicated consonant.  Double consonants are pronounced with a short pause between them.  For example, 'school' is pronounced 'gak kou' and is written がっこう.").ConfigureAwait(false);
            await AddHintToGram("j3_で", 94, 22, 40004, 4, 7, "Location of an Event", "g1\nh5..\nh30..fky..cblack..＜家[いえ]＞<で>「ラジオ」『を』{聞[き]きます}。\nh10..\nh15..fe..cgray..(I) {listen} 『to』 「the radio」 <at> ＜home＞.\nh8..\nD..To indicate the location that an event takes place mark the location with the <で> particle.").ConfigureAwait(false);
            await AddHintToGram("j3_へ", 88, 23, 40005, 4, 9, "Destination of Movement", "g1\nh5..\nh30..fky..cblack..＜日[に]本[ほん]＞<に>{行[い]きます}。\nh10..\nh15..fe..cgray..(I) {will go} <to> ＜Japan＞.\nh8..\nD..To indicate the goal location of a verb use <に> or へ after the location.\\n\\nWe will use <に> in many ways but only in this way is it interchangable with へ.\\n\\nWhen used like this へ is pronounced as え.").ConfigureAwait(false);
            await AddHintToGram("j3_katakanaー", 90, 24, 40006, 4, 10, "Katakana double vowels", "g1\nh5..\nh30..fky..cblack..＜ギ＞『タ』<ー>\nh10..\nh15..fe..cgray..＜gi＞『ta』<a>\nh8..\nD..Katakana uses a <ー> after a syllable to indicate a long vowel sound.  To pronounce a long vowel, hold out the vowel for the full length of two syllables.\\n\\nFor example, 'guitar' is pronounced 'gitaa' and is written 'ギター'.").ConfigureAwait(false);
            await AddHintToGram("j3_specificTimes", 87, 25, 40007, 4, 13, "Specific Times", "g1\nh5..\nh30..fky..cblack..＜月[げつ]曜[よう]日[び]＞<に>「東[とう]京[きょう]」『に』{帰[かえ]ります}。\nh10..\nh15..fe..cgray..(I) {will return} 『to』 「Tokyo」 <on> ＜Monday＞.\nh8..\nD..<に> is also used to indicate a specific time that an event occurs.").ConfigureAwait(false);
            await AddHintToGram("j3_askingWhen", 86, 26, 40008, 4, 16, "Asking When", "g1\nh5..\nh30..fky..cblack..<いつ>＜日[に]本[ほん]＞{へ}「行[い]きます」『か』。\nh10..\nh15..fe..cgray..<When will> (you) 「go」{to} ＜Japan＞『?』\nh8..\nD..Use <いつ> to ask when an event will take place.").ConfigureAwait(false);
            await AddHintToGram("j3_relativeTimes", 93, 27, 40009, 4, 18, "Relative Times", "g1\nh5..\nh30..fky..cblack..＜明日[あした]＞{魚[さかな]}を「食[た]べます」。\nh10..\nh15..fe..cgray..(He) 「will eat」 {fish} ＜tomorrow＞.\nh8..\nD..We learned in lesson 13 that に is used to indicate a specific date or time that an event takes place.  But in the case of a relative date like ＜明日＞ に isn't used.").ConfigureAwait(false);
            await AddHintToGram("j3_and", 91, 28, 40010, 4, 20, "And", "g1\nh5..\nh30..fky..cblack..＜箸[はし]＞<と>「フォーク」を『買[か]います』。\nh10..\nh15..fe..cgray..(I) 『will buy』 ＜chopsticks＞ <and> 「forks」.\nh8..\nD..Use <と> to specify two or more nouns.  The <と> goes between the nouns similar to the use of ‘and’ in English.").ConfigureAwait(false);
            await AddHintToGram("j3_togetherWith", 95, 29, 40011, 4, 21, "Together with", "g1\nh5..\nh30..fky..cblack..「ひろしさん」<と>『英[えい]語[ご]』＜で＞{話[はな]します}。\nh10..\nh15..fe..cgray..(I) {speak} ＜(using)＞ 『English』 <with> 「Hiroshi」.\nh8..\nD..<と> is also used to indicate with whom something happens.\\n\\n＜で＞ is also used to indicate with what tool something is done.").ConfigureAwait(false);
            // The level-5 grammar hints begin here, continuing from id 30, with sort orders
            // starting at 50001.
            await AddHintToGram("j3_objectPronuns", 103, 30, 50001, 5, 2, "Object Pronouns", "g1\nh5..\nh30..fky..cblack..<その>『本[ほん]』は{ひろしさん}「の」＜です＞。\nh10..\nh15..fe..cgray..<That> 『book』 ＜is＞ {Hiroshi}「’s」.\nh8..\nD..To specify a specific object use <この>/<その>/<あの> (instead of これ/それ/あれ) before the object.\\n\\nAlso, to indicate an object belongs to a noun use a 「の」 after the noun.").ConfigureAwait(false);
            await AddHintToGram("j3_askingWhich", 97, 31, 50002, 5, 4, "Asking Which", "g1\nh5..\nh30..fky..cblack..<どの>＜ペン＞「が」『あなたの』{です}<か>。\nh10..\nh15..fe..cgray..<Which> ＜pen＞ {is} 『your’s』<?>\nh8..\nD..To ask <which> use <どれ> or <どの>.  <どれ> and <どの> use 「が」 instead of は to specify the object?").ConfigureAwait(false);
            await AddHintToGram("j3_askingWhose", 99, 32, 50003, 5, 6, "Asking Whose", "g1\nh5..\nh30..fky..cblack..＜それ＞は<誰[だれ]の>「家[いえ]」{です}『か』。\nh10..\nh15..fe..cgray..<Which> 「house」 {is} ＜that＞『?』\nh8..\nD..To ask to whom something belongs use <誰の>?").ConfigureAwait(false);
            await AddHintToGram("j3_also", 100, 33, 50004, 5, 9, "Also", "g1\nh5..\nh30..fky..cblack..{私[わたし]}<も>＜警[けい]察[さつ]官[かん]＞『です』。\nh10..\nh15..fe..cgray..{I} 『am』 <also> a ＜policeman＞.\nh8..\nD..To explain that one object has the same property as another object use <も> after the object instead of 'は'.\\n\\nThis is only correct when describing two different objects.  For example, if you say 'I am a student.' and 'Adam is also a student.' using <も> would be correct.  But to say 'I am a student.' and 'I am also a policeman.' using <も> would be incorrect.").ConfigureAwait(false);
            await AddHintToGram("j3_negativeSents", 101, 34, 50005, 5, 11, "Negative Sentences", "g1\nh5..\nh30..fky..cblack..＜夏[なつ]＞<じゃない>{です}。\nh10..\nh15..fe..cgray..{It} <is not> ＜summer＞.\nh8..\nD..To make a sentence negative use <じゃない> before {です}.").ConfigureAwait(false);
            await AddHintToGram("j3_formNegSents", 116, 35, 50006, 5, 13, "Formal Negative Sentences", "g1\nh5..\nh30..fky..cblack..＜夏[なつ]＞<じゃありません>。\nh10..\nh15..fe..cgray..<It is not> ＜summer＞. (Formal)\nh8..\nD..<じゃありません> is also used to make a sentence negative but is more formal than じゃない.").ConfigureAwait(false);
            await AddHintToGram("j3_lookingforconf", 104, 36, 50007, 5, 15, "Looking for confirmation", "g1\nh5..\nh30..fky..cblack..「それ」は{安[やす]い}＜です＞<ね>。\nh10..\nh15..fe..cgray..「That」 ＜is＞ {cheap}, <right?>\nh8..\nD..When the speaker is asking for confirmation from the listener, <ね> is used after ＜です＞ (or ありません, etc). ").ConfigureAwait(false);
            await AddHintToGram("j3_fyi", 112, 37, 50008, 5, 17, "FYI", "g1\nh5..\nh30..fky..cblack..{この}「フォーク」は＜あなたの＞『です』<よ>。\nh10..\nh15..fe..cgray..{This} 「fork」 『is』 ＜yours＞. <(FYI)>\nh8..\nD..To add assertion to a statement <よ> is used after 『です』.\\n\\n<よ> also indicates that the speaker assumes the listener does not already know this information.").ConfigureAwait(false);
            await AddHintToGram("j3_politeReqs", 114, 38, 50009, 5, 19, "Polite Requests.", "g1\nh5..\nh30..fky..cblack..＜砂糖＞『を』<ください>。\nh10..\nh15..fe..cgray..<Please> (give me the) ＜sugar＞. \nh8..\nD..To make a polite request use <ください>.\\n\\nThe particle 『を』 is used to indicate the requested object.").ConfigureAwait(false);
            await AddHintToGram("j3_askingWhere", 102, 39, 50010, 5, 22, "Asking Where", "g1\nh5..\nh30..fky..cblack..＜映[えい]画[が]館[かん]＞は<どこ>{です}<か>。\nh10..\nh15..fe..cgray..<Where> {is} the ＜cinema＞<?>\nh8..\nD..When needing to ask where something is or for directions use <どこ>.").ConfigureAwait(false);
            await AddHintToGram("j3_specifyALoc", 118, 40, 50011, 5, 25, "Specify a Location", "g1\nh5..\nh30..fky..cblack..＜電[でん]車[しゃ]＞は<そこ>{です}。\nh10..\nh15..fe..cgray..The ＜electric train＞ {is} <right there>.\nh8..\nD..To specify a location of an object use <ここ>/<そこ>/<あそこ>.").ConfigureAwait(false);


            // The level-6 grammar hints begin here, continuing from id 41 and ending at id 53,
            // with sort orders starting at 60001.
            await AddHintToGram("j3_posAdjs", 133, 41, 60001, 6, 2, "Positive Adjectives", "g1\nh5..\nh30..fky..cblack..<熱い>『ラーメン』は「おいしい」{です}。\nh10..\nh15..fe..cgray..<Hot> 『ramen』 {is} 「delicious」.\nh8..\nD..<Adjectives> can be used before a 『noun』 to modify it.  They can also be used to specify a property of a subject with the format: subject は adjective です.").ConfigureAwait(false);
            await AddHintToGram("j3_adverbs", 138, 42, 60002, 6, 5, "Adverbs", "g1\nh5..\nh30..fky..cblack..＜この＞{電[でん]車[しゃ]}は<とても>『速[はや]い』「です」。\nh10..\nh15..fe..cgray..＜This＞ {train} 「is」 <very> 『fast』.\nh8..\nD..<Adverbs> can be added before adjectives to modify them.").ConfigureAwait(false);
            await AddHintToGram("j3_いAdjs", 130, 43, 60003, 6, 7, "い Adjectives", "g1\nh5..\nh30..fky..cblack..＜私[わたし]の＞{傘[かさ]}は<新[あたら]しくない>『です』。\nh10..\nh15..fe..cgray..＜My＞ {umbrella} 『is』 <not new>.\nh8..\nD..There are two types of adjectives, い and な.  い-adjectives have an い as the last syllable.\n\nTo make い-adjectives negative replace the final い with くない. \n\nIn a more formal situations replace the い with くありません.  For example,  新しい would become 新しくない or 新しくありません.").ConfigureAwait(false);
            await AddHintToGram("j3_なAdjs", 144, 44, 60004, 6, 9, "な Adjectives", "g1\nh5..\nh30..fky..cblack..＜私[わたし]の＞{傘[かさ]}は<新[あたら]しくない>『です』。\nh10..\nh15..fe..cgray..＜My＞ {umbrella} 『is』 <not new>.\nh8..\nD..な-adjectives are different than い-adjectives in that when used before a noun な-adjectives use な between the adjective and the noun.  For example 'the beautiful town' would be 'きれいな町'.\\n\\nWhen not used before a noun the final な is omitted so 'the town is beautiful' would be '町はきれいです'.\\n\\nTo make な adjectives negative use じゃないです after the adjective or じゃありません in more formal situations.  So きれい would become きれいじゃないです or きれいじゃありません.").ConfigureAwait(false);
            await AddHintToGram("j3_askingWhatKind", 132, 45, 60005, 6, 11, "Asking what kind", "g1\nh5..\nh30..fky..cblack..＜京[きょう]都[と]＞は<どんな>{町[まち]}『です』「か」。\nh10..\nh15..fe..cgray..<What type> of {town} 『is』 ＜Kyoto＞「?」\nh8..\nD..To ask the type of something or what kind it is, use <どんな>.").ConfigureAwait(false);
            await AddHintToGram("j3_but", 145, 46, 60006, 6, 13, "But", "g1\nh5..\nh30..fky..cblack..＜バス＞は「大[おお]きい」『です』<が>、{遅[おそ]い}です。\nh10..\nh15..fe..cgray..The ＜bus＞ 『is』 「big」 <but> {slow}.\nh8..\nD..To say that something has a property but also another property use <が> with the format: noun は adjective です<が>、 adjective です.").ConfigureAwait(false);
            await AddHintToGram("j3_ownership", 127, 47, 60007, 6, 15, "Ownership of an object", "g1\nh5..\nh30..fky..cblack..＜テレビ＞{が}<あります>。\nh10..\nh15..fe..cgray..I <have> a ＜TV＞.\nh8..\nD..To say that someone owns an object use <あります>.\\n\\nThe negative form of あります is ありません.\\n\\n<あります> uses {が} to specify the subject.").ConfigureAwait(false);
            await AddHintToGram("j3_locOfObj", 135, 48, 60008, 6, 17, "Location of an Object", "g1\nh5..\nh30..fky..cblack..「あそこ」に＜駅[えき]＞が<あります>。\nh10..\nh15..fe..cgray..<There is> a ＜station＞ 「over there」.\nh8..\nD..<あります> is also used to indicate the location of an object.").ConfigureAwait(false);
            await AddHintToGram("j3_toLike", 122, 49, 60009, 6, 20, "To like", "g1\nh5..\nh30..fky..cblack..＜コーヒー＞が<好[す]き>です。\nh10..\nh15..fe..cgray..(I) <like> ＜coffee＞.\nh8..\nD..To say that someone likes something use the format: someone は something が 好き です.").ConfigureAwait(false);
            await AddHintToGram("j3_WhereSomeoneIs", 136, 50, 60010, 6, 23, "Where someone is", "g1\nh5..\nh30..fky..cblack..＜そこ＞に{私[わたし]の}「姉[あね]」が<います>。\nh10..\nh15..fe..cgray..{My} 「older sister」 <is> ＜right there＞.\nh8..\nD..To indicate the location of a person use <います> similar to the use of あります for objects.\\n\\n<います> uses が to specify the subject.").ConfigureAwait(false);
            await AddHintToGram("j3_RelationShips", 123, 51, 60011, 6, 27, "Relationships", "g1\nh5..\nh30..fky..cblack..「友[とも]達[だち]」が『二[ふた]人[り]』<います>。\nh10..\nh15..fe..cgray..(I) <have> 『two』 「friends」.\nh8..\nD..<います> is also used to say that someone has a relationship with someone else.").ConfigureAwait(false);
            await AddHintToGram("j3_RelLocations", 139, 52, 60012, 6, 30, "Relative location", "g1\nh5..\nh30..fky..cblack..＜鍵[かぎ]＞は「テーブル」<の上[うえ]>{です}。\nh10..\nh15..fe..cgray..The ＜key＞ {is} <on top of> the 「table」.\nh8..\nD..To specify an object’s location relative to another object use the format: X は Y の relative location です.").ConfigureAwait(false);
            await AddHintToGram("j3_Between", 128, 53, 60013, 6, 32, "Between", "g1\nh5..\nh30..fky..cblack..＜山[やま]＞は{川[かわ]}「と」『海[うみ]』<の間[あいだ]>です。\nh10..\nh15..fe..cgray..The ＜mountain＞ is <between> the {river} 「and」 the 『sea』.\nh8..\nD..To say that an object is between two other objects use the format X は Y と Z の間です.").ConfigureAwait(false);
        }

        /// <summary>
        /// Sets ISHIRA to 1 on every kana whose J consists only of hiragana, as judged by
        /// KanaHelper.
        /// </summary>
        public static async Task SetKanaIsHiraValue()
        {
            var allKana = await DB.GetKanas().ConfigureAwait(false);
            allKana.ForEach(o =>
            {
                // The flag is only ever raised. Kana that fail the test keep whatever ISHIRA value
                // they already had, so a value of 1 set earlier is never cleared here.
                if (KanaHelper.IsHiraganaOnly(o.J))
                {
                    o.ISHIRA = 1;
                }

            });
            // The whole list is written back in one call, including kana that were not changed.
            await DB.UpdateAllAsync(allKana).ConfigureAwait(false);
        }

        /// <summary>
        /// Reassigns level keys with three calls in a fixed order: 1 becomes 100, then 2 becomes 1,
        /// then 100 becomes 2.
        /// </summary>
        public static async Task FixJ3KanaLevelIds()
        {
            // If each call moves the level keyed by its first number to its second number, the net
            // effect swaps levels 1 and 2. Level 100 is only a parking spot, so 1 and 2 never
            // exist as the same key at once. Running this a second time swaps them back.
            await DB.SetPKForLevel(1, 100).ConfigureAwait(false);
            await DB.SetPKForLevel(2, 1).ConfigureAwait(false);
            await DB.SetPKForLevel(100, 2).ConfigureAwait(false);
        }

        /// <summary>
        /// Rebuilds every word's J, its kanji-with-furigana string, from KJ and K. It runs
        /// synchronously by blocking on both database calls.
        /// </summary>
        public static void SetWordJValuesFromKJandK()
        {
            // The lookup table is built once and then searched for each multi-character KJ.
            var kjToJData = GetKjToJData();

            var allWords = DB.GetAllWords().GetAwaiter().GetResult();

            allWords.ForEach(o =>
            {
                // A KJ longer than one character cannot be rebuilt mechanically, because it is not
                // known which reading belongs to which kanji, so it goes through the table. An
                // empty or one-character KJ is built directly in the else branch.
                if (!string.IsNullOrEmpty(o.KJ) && o.KJ.Length > 1)
                {

                    // This is a linear scan with an exact match on KJ. If the table holds more
                    // than one entry with the same KJ, only the first one is used.
                    var aMatch = kjToJData.Where(oo => oo.KJ == o.KJ).FirstOrDefault();
                    if (aMatch != null)
                    {
                        o.J = aMatch.J;
                    }
                    else
                    {
                        // An unmatched multi-character word keeps its old J. Its KJ and K are
                        // printed so the missing table entry can be added.
                        Console.WriteLine(o.KJ + "  " + o.K);
                    }
                }
                else
                {
                    // An empty or null KJ gives J equal to K. A one-character KJ wraps the kana in
                    // brackets, so KJ "人" with K "じん" becomes "人[じん]".
                    o.J = string.IsNullOrEmpty(o.KJ) ? o.K : o.KJ + "[" + o.K + "]";
                }
            });

            // Every word is written back, including the unmatched ones whose J did not change.
            DB.UpdateAllAsync(allWords).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Inserts a hint with the given id and links it to the kana whose string matches. This
        /// only happens when no hint with that id exists yet.
        /// </summary>
        public static async Task AddHintToKana(string kana, int id, int sortOrder, int level, int lesson, string title, string data)
        {
            try
            {
                // The existence check guards every step below it. If a hint was inserted on an
                // earlier run but the kana link failed, a later run skips that id, and the link
                // has to be fixed some other way.
                if (await DB.GetHint(id).ConfigureAwait(false) == null)
                {



                    // The hint is inserted before the kana is looked up. A kana string that
                    // matches nothing still leaves a stored hint with no kana pointing to it, and
                    // no error is raised.
                    await DB.AddHint(id, sortOrder, level, lesson, title, data).ConfigureAwait(false);
                    var aKana = await DB.GetKana(kana).ConfigureAwait(false);
                    if (aKana != null)
                    {
                        // The link is stored on the kana row as HINTID. The hint record itself
                        // holds no reference to the kana.
                        aKana.HINTID = id;

                        await DB.UpdateAsync(aKana).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception e)
            {
                // The catch block cannot await here, so the report blocks. It includes the hint id
                // so the failing call can be identified.
                ServerHelper.SendCommentAsync("AddHintToKana", string.Format("id: {0}:  {1}", id, e.ToString())).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Inserts a hint and links it through three rows in turn. The group found by pk gets the
        /// hint title as its detail title, the grammar row of that group gets the hint id in
        /// expindex, and that grammar row's prog gets the unid "g_" plus gramUnid.
        /// </summary>
        public static async Task AddHintToGram(string gramUnid, int pk, int id, int sortOrder, int level, int lesson, string title, string data)
        {
            try
            {
                // As in AddHintToKana, an existing hint id skips the whole method. This includes
                // the group, grammar and prog updates, even if they did not finish on an earlier
                // run.
                if (await DB.GetHint(id).ConfigureAwait(false) == null)
                {


                    await DB.AddHint(id, sortOrder, level, lesson, title, data).ConfigureAwait(false);
                    // The group is found by pk, not by the unid. The pk argument decides which
                    // group and grammar row the hint is attached to.
                    var group = await DB.GetGroupWithPk(pk).ConfigureAwait(false);
                    if (group != null)
                    {
                        await DB.SetDetailTitleForG(group.pk, title).ConfigureAwait(false);
                    }
                    // The grammar row is only fetched when the group exists. A missing group
                    // leaves gr null, so none of the later steps run.
                    var gr = group != null ? await DB.GetGrammarByG(group.pk).ConfigureAwait(false) : null;
                    if (gr != null)
                    {
                        // expindex is set to the hint id, and this is what connects the grammar
                        // row to the new hint.
                        gr.expindex = id;

                        await DB.UpdateAsync(gr).ConfigureAwait(false);

                        // The prog is found through the grammar row's prog value. If no prog is
                        // found, the unid update is skipped without any output.
                        var prog = await DB.GetProg(gr.prog).ConfigureAwait(false);
                        if (prog != null)
                        {
                            // The prog unid is the grammar unid with a "g_" prefix. For example,
                            // "j3_のbecomes" becomes "g_j3_の".
                            await DB.UpdateGramProgUnid(prog, "g_" + gramUnid).ConfigureAwait(false);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Any exception in the chain is reported with the hint id and not rethrown. Later
                // AddHintToGram calls in AddHintsToJ3 therefore still run.
                ServerHelper.SendCommentAsync("AddHintToGram", string.Format("id: {0}:  {1}", id, e.ToString())).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Returns the fixed KJ-to-J pairs that SetWordJValuesFromKJandK searches by the KJ
        /// property. Words whose KJ is not listed here keep their old J.
        /// </summary>
        static List<KJToJData> GetKjToJData()
        {
            // A new list is built on each call. SetWordJValuesFromKJandK calls this once per run
            // and reuses the same list for every word.
            return new List<KJToJData>
            {
                new KJToJData("日[に]本[ほん]", "日本"),
                new KJToJData("学[がく]生[せい]", "学生"),
                new KJToJData("先[せん]生[せい]", "先生"),
                new KJToJData("医[い]者[しゃ]", "医者"),
                new KJToJData("一[いっ]歳[さい]", "一歳"),
                new KJToJData("八[はっ]歳[さい]", "八歳"),
                new KJToJData("十[じゅっ]歳[さい]", "十歳"),
                new KJToJData("二十歳[はたち]", "二十歳"),
                new KJToJData("電[でん]話[わ]", "電話"),
                new KJToJData("番[ばん]号[ごう]", "番号"),
                new KJToJData("留[りゅう]学[がく]生[せい]", "留学生"),
                new KJToJData("友[とも]達[だち]", "友達"),
                new KJToJData("大[だい]学[がく]生[せい]", "大学生"),
                new KJToJData("仕[し]事[ごと]", "仕事"),
                new KJToJData("四[よ]時[じ]", "四時"),
                new KJToJData("七[しち]時[じ]", "七時"),
                new KJToJData("九[く]時[じ]", "九時"),
                new KJToJData("高[こう]校[こう]", "高校"),
                new KJToJData("食[た]べる", "食べる"),
                new KJToJData("見[み]る", "見る"),
                new KJToJData("飲[の]む", "飲む"),
                new KJToJData("話[はな]す", "話す"),
                new KJToJData("日[に]本[ほん]語[ご]", "日本語"),
                new KJToJData("お茶[ちゃ]", "お茶"),
                new KJToJData("聞[き]く", "聞く"),
                new KJToJData("学[がっ]校[こう]", "学校"),
                new KJToJData("音[おん]楽[がく]", "音楽"),
                new KJToJData("英[えい]語[ご]", "英語"),
                new KJToJData("行[い]く", "行く"),
                new KJToJData("帰[かえ]る", "帰る"),
                new KJToJData("喫[きっ]茶[さ]店[てん]", "喫茶店"),
                new KJToJData("銀[ぎん]行[こう]", "銀行"),
                new KJToJData("病[びょう]院[いん]", "病院"),
                new KJToJData("公[こう]園[えん]", "公園"),
                new KJToJData("東[とう]京[きょう]", "東京"),
                new KJToJData("京[きょう]都[と]", "京都"),
                new KJToJData("月[げつ]曜[よう]日[び]", "月曜日"),
                new KJToJData("火[か]曜[よう]日[び]", "火曜日"),
                new KJToJData("水[すい]曜[よう]日[び]", "水曜日"),
                new KJToJData("木[もく]曜[よう]日[び]", "木曜日"),
                new KJToJData("金[きん]曜[よう]日[び]", "金曜日"),
                new KJToJData("土[ど]曜[よう]日[び]", "土曜日"),
                new KJToJData("日[にち]曜[よう]日[び]", "日曜日"),
                new KJToJData("今日[きょう]", "今日"),
                new KJToJData("明日[あした]", "明日"),
                new KJToJData("週[しゅう]末[まつ]", "週末"),
                new KJToJData("来[く]る", "来る"),
                new KJToJData("勉[べん]強[きょう]する", "勉強する"),
                new KJToJData("毎[まい]週[しゅう]", "毎週"),
                new KJToJData("毎[まい]朝[あさ]", "毎朝"),
                new KJToJData("毎[まい]月[つき]", "毎月"),
                new KJToJData("毎[まい]晩[ばん]", "毎晩"),
                new KJToJData("毎[まい]日[にち]", "毎日"),
                new KJToJData("買[か]う", "買う"),
                new KJToJData("売[う]る", "売る"),
                new KJToJData("飲[の]み物[もの]", "飲み物"),
                new KJToJData("食[た]べ物[もの]", "食べ物"),
                new KJToJData("自[じ]転[てん]車[しゃ]", "自転車"),
                new KJToJData("鉛[えん]筆[ぴつ]", "鉛筆"),
                new KJToJData("時[と]計[けい]", "時計"),
                new KJToJData("誰[だれ]の", "誰の"),
                new KJToJData("切[きっ]符[ぷ]", "切符"),
                new KJToJData("辞[じ]書[しょ]", "辞書"),
                new KJToJData("雑[ざっ]誌[し]", "雑誌"),
                new KJToJData("写[しゃ]真[しん]", "写真"),
                new KJToJData("警[けい]官[かん]", "警官"),
                new KJToJData("豚[ぶた]肉[にく]", "豚肉"),
                new KJToJData("子[こ]供[ども]", "子供"),
                new KJToJData("外[がい]国[こく]人[じん]", "外国人"),
                new KJToJData("果[くだ]物[もの]", "果物"),
                new KJToJData("財[さい]布[ふ]", "財布"),
                new KJToJData("野[や]菜[さい]", "野菜"),
                new KJToJData("お酒[さけ]", "お酒"),
                new KJToJData("高[たか]い", "高い"),
                new KJToJData("安[やす]い", "安い"),
                new KJToJData("鶏[とり]肉[にく]", "鶏肉"),
                new KJToJData("醤[しょう]油[ゆ]", "醤油"),
                new KJToJData("砂[さ]糖[とう]", "砂糖"),
                new KJToJData("牛[ぎゅう]乳[にゅう]", "牛乳"),
                new KJToJData("紅[こう]茶[ちゃ]", "紅茶"),
                new KJToJData("お弁[べん]当[とう]", "お弁当"),
                new KJToJData("お風[ふ]呂[ろ]", "お風呂"),
                new KJToJData("映[えい]画[が]館[かん]", "映画館"),
                new KJToJData("冷[れい]蔵[ぞう]庫[こ]", "冷蔵庫"),
                new KJToJData("図[と]書[しょ]館[かん]", "図書館"),
                new KJToJData("台[だい]所[どころ]", "台所"),
                new KJToJData("大[だい]学[がく]", "大学"),
                new KJToJData("電[でん]車[しゃ]", "電車"),
                new KJToJData("飛[ひ]行[こう]機[き]", "飛行機"),
                new KJToJData("交[こう]番[ばん]", "交番"),
                new KJToJData("熱[あつ]い", "熱い"),
                new KJToJData("暑[あつ]い", "暑い"),
                new KJToJData("富[ふ]士[じ]山[さん]", "富士山"),
                new KJToJData("速[はや]い", "速い"),
                new KJToJData("遅[おそ]い", "遅い"),
                new KJToJData("古[ふる]い", "古い"),
                new KJToJData("寒[さむ]い", "寒い"),
                new KJToJData("冷[つめ]たい", "冷たい"),
                new KJToJData("小[ちい]さい", "小さい"),
                new KJToJData("大[おお]きい", "大きい"),
                new KJToJData("若[わか]い", "若い"),
                new KJToJData("新[あたら]しい", "新しい"),
                new KJToJData("難[むずか]しい", "難しい"),
                new KJToJData("賑[にぎ]やか", "賑やか"),
                new KJToJData("静[しず]か", "静か"),
                new KJToJData("本[ほん]屋[や]", "本屋"),
                new KJToJData("帽[ぼう]子[し]", "帽子"),
                new KJToJData("映[えい]画[が]", "映画"),
                new KJToJData("荷[に]物[もつ]", "荷物"),
                new KJToJData("面[おも]白[しろ]い", "面白い"),
                new KJToJData("辛[から]い", "辛い"),
                new KJToJData("汚[きたな]い", "汚い"),
                new KJToJData("黒[くろ]い", "黒い"),
                new KJToJData("青[あお]い", "青い"),
                new KJToJData("赤[あか]い", "赤い"),
                new KJToJData("黄[き]色[いろ]い", "黄色い"),
                new KJToJData("白[しろ]い", "白い"),
                new KJToJData("食[しょく]堂[どう]", "食堂"),
                new KJToJData("万[まん]年[ねん]筆[ひつ]", "万年筆"),
                new KJToJData("お皿[さら]", "お皿"),
                new KJToJData("好[す]き", "好き"),
                new KJToJData("大[だい]嫌[きら]い", "大嫌い"),
                new KJToJData("嫌[きら]い", "嫌い"),
                new KJToJData("大[だい]好[す]き", "大好き"),
                new KJToJData("お父[とう]さん", "お父さん"),
                new KJToJData("お母[かあ]さん", "お母さん"),
                new KJToJData("祖[そ]父[ふ]", "祖父"),
                new KJToJData("祖[そ]母[ぼ]", "祖母"),
                new KJToJData("お姉[ねえ]さん", "お姉さん"),
                new KJToJData("お兄[にい]さん", "お兄さん"),
                new KJToJData("妹[いもうと]さん", "妹さん"),
                new KJToJData("弟[おとうと]さん", "弟さん"),
                new KJToJData("一[ひと]人[り]", "一人"),
                new KJToJData("二[ふた]人[り]", "二人"),
                new KJToJData("四[よ]人[にん]", "四人"),
                new KJToJData("七[しち]人[にん]", "七人"),
                new KJToJData("息子[むすこ]", "息子"),
                new KJToJData("息子[むすこ]さん", "息子さん"),
                new KJToJData("娘[むすめ]さん", "娘さん"),
                new KJToJData("ご主[しゅ]人[じん]", "ご主人"),
                new KJToJData("奥[おく]さん", "奥さん"),
                new KJToJData("近[ちか]く", "近く"),
                new KJToJData("お土産[みやげ]", "お土産"),
                new KJToJData("上[うわ]着[ぎ]", "上着"),
                new KJToJData("後[うし]ろ", "後ろ"),
                new KJToJData("冷[つめ]たくありません", "冷たくありません"),
                new KJToJData("冷[つめ]たくない", "冷たくない"),
                new KJToJData("勉[べん]強[きょう]します", "勉強します"),
                new KJToJData("勉[べん]強[きょう]しません", "勉強しません"),
                new KJToJData("古[ふる]くありません", "古くありません"),
                new KJToJData("古[ふる]くない", "古くない"),
                new KJToJData("売[う]ります", "売ります"),
                new KJToJData("売[う]りません", "売りません"),
                new KJToJData("大[おお]きくありません", "大きくありません"),
                new KJToJData("大[おお]きくない", "大きくない"),
                new KJToJData("安[やす]くありません", "安くありません"),
                new KJToJData("安[やす]くない", "安くない"),
                new KJToJData("寒[さむ]くありません", "寒くありません"),
                new KJToJData("寒[さむ]くない", "寒くない"),
                new KJToJData("小[ちい]さくありません", "小さくありません"),
                new KJToJData("小[ちい]さくない", "小さくない"),
                new KJToJData("帰[かえ]ります", "帰ります"),
                new KJToJData("帰[かえ]りません", "帰りません"),
                new KJToJData("新[あたら]しくありません", "新しくありません"),
                new KJToJData("新[あたら]しくない", "新しくない"),
                new KJToJData("暑[あつ]くありません", "暑くありません"),
                new KJToJData("暑[あつ]くない", "暑くない"),
                new KJToJData("来[き]ます", "来ます"),
                new KJToJData("来[き]ません", "来ません"),
                new KJToJData("汚[きたな]くありません", "汚くありません"),
                new KJToJData("汚[きたな]くない", "汚くない"),
                new KJToJData("熱[あつ]くありません", "熱くありません"),
                new KJToJData("熱[あつ]くない", "熱くない"),
                new KJToJData("聞[き]きます", "聞きます"),
                new KJToJData("聞[き]きません", "聞きません"),
                new KJToJData("若[わか]くありません", "若くありません"),
                new KJToJData("若[わか]くない", "若くない"),
                new KJToJData("行[い]きます", "行きます"),
                new KJToJData("行[い]きません", "行きません"),
                new KJToJData("見[み]ます", "見ます"),
                new KJToJData("見[み]ません", "見ません"),
                new KJToJData("話[はな]しません", "話しません"),
                new KJToJData("話[はな]します", "話します"),
                new KJToJData("買[か]います", "買います"),
                new KJToJData("買[か]いません", "買いません"),
                new KJToJData("賑[にぎ]やかじゃありません", "賑やかじゃありません"),
                new KJToJData("賑[にぎ]やかじゃない", "賑やかじゃない"),
                new KJToJData("辛[から]くありません", "辛くありません"),
                new KJToJData("辛[から]くない", "辛くない"),
                new KJToJData("速[はや]くありません", "速くありません"),
                new KJToJData("速[はや]くない", "速くない"),
                new KJToJData("遅[おそ]くありません", "遅くありません"),
                new KJToJData("遅[おそ]くない", "遅くない"),
                new KJToJData("難[むずか]しくありません", "難しくありません"),
                new KJToJData("難[むずか]しくない", "難しくない"),
                new KJToJData("静[しず]かじゃありません", "静かじゃありません"),
                new KJToJData("静[しず]かじゃない", "静かじゃない"),
                new KJToJData("面[おも]白[しろ]くありません", "面白くありません"),
                new KJToJData("面[おも]白[しろ]くない", "面白くない"),
                new KJToJData("食[た]べます", "食べます"),
                new KJToJData("食[た]べません", "食べません"),
                new KJToJData("飲[の]みません", "飲みません"),
                new KJToJData("飲[の]みます", "飲みます"),
                new KJToJData("高[たか]くありません", "高くありません"),
                new KJToJData("高[たか]くない", "高くない"),
            };
        }
	}
}
