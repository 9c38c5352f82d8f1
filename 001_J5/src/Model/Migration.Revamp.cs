/*
 * Applies a fixed batch of data changes as one long chain of awaited calls, with no branching and
 * no results read back. The order is: four DB.AddColumnToTable calls for table PROG, extra
 * AddWordToLesson entries for groups 161, 722 and 723, three DB.AddL calls, then DB.AddG calls for
 * groups 1081 to 1257, each followed by AddWordToLesson calls carrying that group's number, and
 * finally DB.SetLevelTitle and DB.SetGroupLevel calls. One CordLoader instance is created at the
 * start and handed to every AddWordToLesson call. Each call is awaited before the next begins, so
 * an exception stops the chain at that call; earlier calls have already been issued and later ones
 * never run.
 */
using J5.Enumerations;
using J5.Model.Loader;
using System.Threading.Tasks;

namespace J5.Model
{
    public static partial class Migration
    {
        /// <summary>
        /// Entry point for this batch. It is private, so only code inside the Migration partial
        /// class can reach it. It takes no input and returns a plain Task, so a caller must await
        /// it to learn that the chain finished or to receive an exception thrown by any step.
        /// Nothing here records or checks whether the batch has already run, so a second call
        /// repeats every step with identical arguments.
        /// </summary>
        private static async Task RunRevampMigration()
        {
            // Created once and passed as the first argument of every AddWordToLesson call below.
            // All those calls therefore share this single instance and whatever state it keeps
            // between calls. Creating a fresh instance per call would end that sharing.
            CordLoader cordLoader = new CordLoader();

            // The four column calls come first and run strictly one after another.
            // ConfigureAwait(false) on each await means the rest of the method need not resume on
            // a captured synchronization context and can continue on a thread-pool thread. ORDR,
            // SYNCEDWITHCLOUD and WRITINGAVAILABLE are passed with SqliteColumnType.INTEGER. The
            // last argument is the same literal in all four calls.
            await DB.AddColumnToTable("PROG", "ORDR", SqliteColumnType.INTEGER, "").ConfigureAwait(false);
            await DB.AddColumnToTable("PROG", "SYNCEDWITHCLOUD", SqliteColumnType.INTEGER, "").ConfigureAwait(false);
            await DB.AddColumnToTable("PROG", "WRITINGAVAILABLE", SqliteColumnType.INTEGER, "").ConfigureAwait(false);
            // CLOUDUNID is the only one of the four columns passed as SqliteColumnType.TEXT; the
            // other three use INTEGER.
            await DB.AddColumnToTable("PROG", "CLOUDUNID", SqliteColumnType.TEXT, "").ConfigureAwait(false);

            // AddWordToLesson calls in this method take these arguments in order: the shared
            // loader, two integers, a boolean flag, the target group number, an English gloss, the
            // written form, its kana reading, and a note string. Here the target group is 161 and
            // the integer pairs are 2000 with 4, then 2001 with 5. Both reading strings split the
            // kana with a dot (ため.し and ため.す). The second entry carries the note Transitive Verb,
            // where most entries pass an empty note or not standalone.
            await AddWordToLesson(cordLoader, 2000, 4, true, 161, "test, attempt", "験し", "ため.し", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 5, false, 161, "to attempt something", "験す", "ため.す", "Transitive Verb").ConfigureAwait(false);

            // Group 722 gets two entries with the same integer pairs as the group-161 pair above
            // (2000/4 and 2001/5). The single character 坂 has flag true and the compound 坂道 has
            // flag false, the same true/false split that recurs in the group blocks further down.
            await AddWordToLesson(cordLoader, 2000, 4, true, 722, "incline, hill", "坂", "さか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 5, false, 722, "hill road", "坂道", "さかみち", "").ConfigureAwait(false);

            // Group 723 also gets the 2000/4 and 2001/5 pairs. Here both entries, 畜 and 隻, carry
            // flag true, and neither is a compound built from the other, so the single/compound
            // pairing seen for 坂 and 坂道 does not apply.
            await AddWordToLesson(cordLoader, 2000, 4, true, 723, "livestock", "畜", "ちく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 5, true, 723, "counter for ships", "隻", "せき", "").ConfigureAwait(false);

            // Three DB.AddL calls. Their leading numbers are 8/9, 9/10 and 10/11, the third number
            // is 5 in each, and the labels are Lessons 401 - 450, 451 - 500 and 501 - 534. The
            // characters passed here (媛, 梨 and 熊) appear later as word entries of groups 1082,
            // 1083 and 1084, which are created further down, so these calls run before those
            // groups exist. Unlike the surrounding awaits, these three have no
            // ConfigureAwait(false). If a synchronization context is present, the method resumes
            // on it after each of them.
            await DB.AddL(8, 9, 5, "", "媛", "kanji", "", "Lessons 401 - 450");
            await DB.AddL(9, 10, 5, "", "梨", "kanji", "", "Lessons 451 - 500");
            // The 534 in this label is also the third argument of the last DB.AddG call, for group
            // 1257, near the end of the method.
            await DB.AddL(10, 11, 5, "", "熊", "kanji", "", "Lessons 501 - 534");

            // Add new lessons
            await DB.AddG(1081, 27, 358, "汽", "asdf").ConfigureAwait(false);
            // From the DB.AddG call just above onward, each block follows the same pattern: one
            // DB.AddG call, then AddWordToLesson calls whose group argument repeats that AddG's
            // first argument. Inside a block the first integer counts up from 2000 and the second
            // from 1, so the first minus 1999 equals the second. In block 1081 that gives 2000/1,
            // 2001/2, 2002/3 and 2003/4. Both counters restart in every block, so the same pairs
            // recur across groups and only the group number tells the blocks apart.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1081, "steam", "汽", "き", "not standalone").ConfigureAwait(false);
            // Flag false sits with the two-character compound 汽車, while the single character 汽
            // above has flag true. The same split recurs with 昭 and 昭和 in the next two calls. A
            // block can therefore introduce a second character besides the one passed to DB.AddG.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1081, "steam train", "汽車", "きしゃ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1081, "Shōwa era year counter", "昭", "しょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1081, "Shōwa era", "昭和", "しょうわ", "").ConfigureAwait(false);

            // In each DB.AddG call the first argument minus the third is 723. For example, 1082
            // minus 359 here, 1081 minus 358 above, and 1257 minus 534 at the end. The second
            // argument stays 27 while the third runs from 358 up to 400 at group 1123.
            await DB.AddG(1082, 27, 359, "佐", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1082, "assistant; helper", "佐", "さ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1082, "advisor", "補佐", "ほさ", "").ConfigureAwait(false);
            // 媛 is the character passed to the first DB.AddL call earlier. It first appears as a
            // word entry here, inside group 1082.
            await AddWordToLesson(cordLoader, 2002, 3, true, 1082, "princess", "媛", "ひめ", "").ConfigureAwait(false);
            // A block often ends with a new single character that the next DB.AddG call then takes
            // as its own. Here 岐 closes group 1082 and is the character of group 1083.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1082, "fork; branch of", "岐", "き", "not standalone").ConfigureAwait(false);

            await DB.AddG(1083, 27, 360, "岐", "asdf").ConfigureAwait(false);
            // 岐 was already added as a single-character entry at the end of the previous block.
            // Group 1083 therefore opens with the compound 多岐, flag false, instead of repeating 岐.
            await AddWordToLesson(cordLoader, 2000, 1, false, 1083, "many divergences", "多岐", "たき", "").ConfigureAwait(false);
            // 梨 matches the character passed to the second DB.AddL call near the top of the
            // method.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1083, "pear", "梨", "なし", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1083, "nourishing", "滋", "じ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1083, "nourishment", "滋養", "じよう", "").ConfigureAwait(false);

            await DB.AddG(1084, 27, 361, "潟", "asdf").ConfigureAwait(false);
            // 潟 was not added by an earlier block, so group 1084 opens with the character itself,
            // flag true. This is the opposite of the carried-over case in group 1083. 熊 on the
            // next line matches the third DB.AddL call.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1084, "lagoon; creek", "潟", "かた", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1084, "bear", "熊", "くま", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1084, "defense", "衛", "えい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1084, "self-defense force", "自衛隊", "じえいたい", "").ConfigureAwait(false);

            await DB.AddG(1085, 27, 362, "仁", "asdf").ConfigureAwait(false);
            // Group 1085 ends with 后, which is not the character of the next DB.AddG call (尺). The
            // carry-over from one block's last entry to the next block's character is a frequent
            // pattern, not a rule the code enforces.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1085, "kernel; nucleolus", "仁", "にん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1085, "wound;injury", "創", "まず", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1085, "organisation", "創設", "そうせつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1085, "queen", "后", "きさい", "").ConfigureAwait(false);

            await DB.AddG(1086, 27, 363, "尺", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1086, "shaku (length measurement)", "尺", "しゃく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1086, "law", "憲", "けん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1086, "constitution", "憲法", "けんぼう", "").ConfigureAwait(false);
            // 批 ends group 1086 and becomes the character of group 1087, which starts with the
            // compound 批判. 批 appears again later, inside 批准 in group 1100.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1086, "criticism", "批", "ひ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1087, 27, 364, "批", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1087, "comment; critique", "批判", "ひはん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1087, "extend; enlarge", "拡", "かく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1087, "extension; enlargement", "拡大", "かくだい", "").ConfigureAwait(false);
            // 揮, 皇 and 磁 each end one block and open the next. Group 1087 hands 揮 to 1088, 1088
            // hands 皇 to 1089, and 1089 hands 磁 to 1090. Each receiving block starts with a
            // flag-false compound: 指揮, 天皇 and 磁気.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1087, "wave; wag", "揮", "き", "not standalone").ConfigureAwait(false);

            await DB.AddG(1088, 27, 365, "揮", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1088, "conducting (an orchestra, etc.)", "指揮", "しき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1088, "establish; set up", "樹", "じゅ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1088, "setting (a record)", "樹立", "じゅりつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1088, "imperial", "皇", "すべら", "").ConfigureAwait(false);

            await DB.AddG(1089, 27, 366, "皇", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1089, "Emperor of Japan", "天皇", "てんのう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1089, "alliance", "盟", "めい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1089, "accession", "加盟", "かめい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1089, "magnet;porcelain", "磁", "じ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1090, 27, 367, "磁", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1090, "magnetism", "磁気", "じき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1090, "cereals; grain", "穀", "こく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1090, "corn", "穀物", "こくもつ", "").ConfigureAwait(false);
            // 蚕 ends group 1090, but the next DB.AddG uses 閣. Group 1091 therefore starts with 閣
            // itself, flag true, followed by the compound 閣僚.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1090, "silkworm", "蚕", "かいこ", "").ConfigureAwait(false);

            await DB.AddG(1091, 27, 368, "閣", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1091, "tower; palace", "閣", "かく", "not standalone").ConfigureAwait(false);
            // Group 1091 alternates flag true and false across its four entries (閣, 閣僚, 陛, 陛下),
            // each single character directly followed by a compound that contains it.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1091, "cabinet ministers", "閣僚", "かくりょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1091, "highness (royalty)", "陛", "へい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1091, "Her Majesty", "陛下", "へいか", "").ConfigureAwait(false);

            await DB.AddG(1092, 27, 369, "且", "asdf").ConfigureAwait(false);
            // Group 1092 holds five word entries rather than four; the counters simply continue to
            // 2004 and 5 on the fifth call. Its first entry is written 且つ, a character followed by
            // kana, and it still carries flag true like the single characters.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1092, "and; besides", "且つ", "かつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1092, "third person", "丙", "ひのえ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1092, "vermilion", "丹", "に", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1092, "elaborate", "丹念", "たんねん", "").ConfigureAwait(false);
            // Fifth entry of group 1092, with the pair 2004/5. It is the only use of 2004 in this
            // method.
            await AddWordToLesson(cordLoader, 2004, 5, true, 1092, "bag", "鞄", "かばん", "").ConfigureAwait(false);

            await DB.AddG(1093, 27, 370, "亀", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1093, "turtle", "亀", "かみ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1093, "receive; get", "享", "きょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1093, "being given", "享受", "きょうじゅ", "").ConfigureAwait(false);
            // 亭 closes group 1093 and becomes the character of group 1094, which starts with 料亭.
            // Likewise, 併 at the end of 1094 leads into group 1095 and its opening compound 合併.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1093, "formal restaurant suffix", "亭", "てい", "").ConfigureAwait(false);

            await DB.AddG(1094, 27, 371, "亭", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1094, "traditional Japanese restaurant", "料亭", "りょうてい", "").ConfigureAwait(false);
            // Entries such as 伐る pair one character with trailing kana and keep flag true, like
            // single characters. The compound 伐採 on the next line has false.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1094, "to chop down (e.g. trees)", "伐る", "きる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1094, "lumbering", "伐採", "ばっさい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1094, "collective", "併", "へい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1095, 27, 372, "併", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1095, "incorporation", "合併", "がっぺい", "").ConfigureAwait(false);
            // Group 1095 ends with the compound 俊足. Group 1096 therefore begins with its own
            // character 俸 rather than a carried-over one.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1095, "daimyo", "侯", "こう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1095, "genius", "俊", "しゅん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1095, "fast runner; gifted person", "俊足", "しゅんそく", "").ConfigureAwait(false);

            await DB.AddG(1096, 27, 373, "俸", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1096, "salary", "俸", "ほう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1096, "annual salary", "年俸", "ねんぽう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1096, "to emulate", "倣う", "ならう", "").ConfigureAwait(false);
            // From group 1096 to 1102, each block's last character becomes the next DB.AddG
            // character, in turn 倫, 偵, 儒, 冶, 凸, 剖 and 劾. Each of groups 1097 to 1103 opens with a
            // flag-false compound containing it.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1096, "ethics; companion", "倫", "りん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1097, 27, 374, "倫", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1097, "morals", "倫理", "りんり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1097, "frugal; economy", "倹", "けん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1097, "frugality", "倹約", "けんやく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1097, "spy", "偵", "てい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1098, 27, 375, "偵", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1098, "reconnaissance", "偵察", "ていさつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1098, "the best", "傑", "けつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1098, "best work", "傑作", "けっさく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1098, "Chinese scholar", "儒", "じゅ", "").ConfigureAwait(false);

            await DB.AddG(1099, 27, 376, "儒", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1099, "Confucianism", "儒教", "じゅきょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1099, "overcome; win", "克", "こく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1099, "victory over", "克服", "こくふく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1099, "melting", "冶", "や", "").ConfigureAwait(false);

            await DB.AddG(1100, 27, 377, "冶", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1100, "metallurgy", "冶金", "やきん", "").ConfigureAwait(false);
            // The written form に准じて starts with kana rather than a character, yet the entry keeps
            // flag true. The compound 批准 follows with false.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1100, "in proportion (to)", "に准じて", "にじゅんじて", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1100, "ratification", "批准", "ひじゅん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1100, "convex; uneven", "凸", "とつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1101, 27, 378, "凸", "asdf").ConfigureAwait(false);
            // 凸版印刷 is a four-character compound. The block pattern places no limit on the length
            // of a written form; 耳鼻咽喉科 in group 1229 has five characters.
            await AddWordToLesson(cordLoader, 2000, 1, false, 1101, "relief printing", "凸版印刷", "とっぱんいんさつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1101, "concave;hollow;sunken", "凹", "おう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1101, "ruggedness; disparity", "凹凸", "おうとつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1101, "divide", "剖", "ぼう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1102, 27, 379, "剖", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1102, "postmortem examination", "解剖", "かいぼう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1102, "manly", "剛", "ごう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1102, "adamantine", "金剛", "こんごう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1102, "criminal investigation", "劾", "がい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1103, 27, 380, "劾", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1103, "impeachment; arraignment", "弾劾", "だんがい", "").ConfigureAwait(false);
            // Group 1103 ends with the compound 勲章 and no trailing single character, and the next
            // DB.AddG uses 匠. Group 1104 therefore opens with 匠 itself, flag true.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1103, "imperial decree", "勅", "ちょく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1103, "merit", "勲", "くん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1103, "medal", "勲章", "くんしょう", "").ConfigureAwait(false);

            await DB.AddG(1104, 27, 381, "匠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1104, "carpenter", "匠", "たくみ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1104, "shelter; shield", "匿", "とく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1104, "using an assumed name", "匿名", "とくめい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1104, "measuring container", "升", "ます", "").ConfigureAwait(false);

            await DB.AddG(1105, 27, 382, "卸", "asdf").ConfigureAwait(false);
            // Group 1105 starts with 卸 and 厘, two flag-true single characters in a row, before the
            // 叙 and 叙情 pair.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1105, "wholesale", "卸", "おろし", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1105, "one-hundredth", "厘", "り", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1105, "narrate", "叙", "じょ", "not standalone").ConfigureAwait(false);
            // In a regular C# string literal the pair '' stays as two apostrophe characters, so
            // this gloss is passed on with both of them. The same doubled form appears in other
            // glosses, such as daughter-in-law, emperor''s seal and one''s mind.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1105, "describe one''s feelings", "叙情", "じょじょう", "").ConfigureAwait(false);

            await DB.AddG(1106, 27, 383, "吏", "asdf").ConfigureAwait(false);
            // 吏 is both the DB.AddG character of group 1106 and its first entry, flag true with an
            // empty note. The compound 官吏 follows it.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1106, "public official", "吏", "り", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1106, "civil servant", "官吏", "かんり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1106, "song; ballad", "唄", "ばい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1106, "long epic song", "長唄", "ながうた", "").ConfigureAwait(false);

            await DB.AddG(1107, 27, 384, "唆", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1107, "tempt; instigate", "唆", "さ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1107, "implication", "示唆", "しさ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1107, "Tñang dynasty", "唐", "とう", "").ConfigureAwait(false);
            // 唐 is not carried forward; the block's last entry 喚く is. Group 1108 uses 喚 and starts
            // with the compound 喚問.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1107, "to clamour", "喚く", "わめく", "").ConfigureAwait(false);

            await DB.AddG(1108, 27, 385, "喚", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1108, "summons", "喚問", "かんもん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1108, "threatening with a shout", "喝", "かつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1108, "threat (for money)", "恐喝", "きょうかつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1108, "misfortune", "喪", "そう", "").ConfigureAwait(false);

            await DB.AddG(1109, 27, 386, "嗣", "asdf").ConfigureAwait(false);
            // Group 1109 mixes three character-plus-kana forms (嗣ぐ, 嘱する, 噴く) with one compound.
            // The last form, 噴く, supplies the character 噴 for group 1110.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1109, "to succeed; to inherit", "嗣ぐ", "つぐ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1109, "to entrust", "嘱する", "ぞくする", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1109, "entrusting with work", "嘱託", "しょくたく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1109, "to boil over", "噴く", "ふく", "").ConfigureAwait(false);

            await DB.AddG(1110, 27, 387, "噴", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1110, "volcanic eruption", "噴火", "ふんか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1110, "to menace", "嚇す", "かくす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1110, "menace", "威嚇", "いかく", "").ConfigureAwait(false);
            // 囚 ends group 1110 and opens group 1111 as the three-character compound 死刑囚.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1110, "prisoner", "囚", "しゅう", "").ConfigureAwait(false);

            await DB.AddG(1111, 27, 388, "囚", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1111, "convict on death row", "死刑囚", "しけいしゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1111, "pit", "坑", "こう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1111, "within a pit", "坑内", "こうない", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1111, "land area unit", "坪", "つぼ", "").ConfigureAwait(false);

            await DB.AddG(1112, 27, 389, "堕", "asdf").ConfigureAwait(false);
            // 堕 appears both as the DB.AddG character and as the first entry, flag true, with the
            // note not standalone. The note is set separately from the flag: other flag-true
            // entries here carry an empty note.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1112, "descend to", "堕", "だ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1112, "degradation", "堕落", "だらく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1112, "stronghold", "塁", "るい", "").ConfigureAwait(false);
            // 塑 ends group 1112 and is the character of group 1113, which starts with 彫塑.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1112, "molding", "塑", "そ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1113, 27, 390, "塑", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1113, "engraving; model", "彫塑", "ちょうそ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1113, "stone statue", "塚", "つか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1113, "crash", "墜", "つい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1113, "crash (e.g. aircraft)", "墜落", "ついらく", "").ConfigureAwait(false);

            await DB.AddG(1114, 27, 391, "墳", "asdf").ConfigureAwait(false);
            // 墳 and 墾く each open a pair in group 1114 and are followed by their compounds, 古墳 and
            // 開墾. The block ends with a compound, so nothing carries into group 1115.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1114, "tomb; mound", "墳", "ふん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1114, "tumulus", "古墳", "こふん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1114, "to clear land", "墾く", "ひらく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1114, "reclamation", "開墾", "かいこん", "").ConfigureAwait(false);

            await DB.AddG(1115, 27, 392, "壌", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1115, "earth; soil", "壌", "じょう", "not standalone").ConfigureAwait(false);
            // Group 1115's last entry, 奔, becomes the character of group 1116, whose first entry
            // is 奔放.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1115, "Pyongyang", "平壌", "へいじょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1115, "one (in documents)", "壱", "いち", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1115, "run;bustle", "奔", "ほん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1116, 27, 393, "奔", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1116, "rampant", "奔放", "ほんぽう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1116, "consort", "妃", "ひ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1116, "delusion", "妄", "ぼう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1116, "delusional fantasy", "妄想", "ぼうそう", "").ConfigureAwait(false);

            await DB.AddG(1117, 27, 394, "妊", "asdf").ConfigureAwait(false);
            // 妊 enters at group 1117 as a single character. The compound 妊娠, which combines it
            // with 娠, is added two blocks later in group 1119, after 娠 has closed group 1118.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1117, "pregnancy", "妊", "にん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1117, "contraception", "避妊", "ひにん", "").ConfigureAwait(false);
            // The gloss here keeps its trailing semicolon exactly as written; flourishing; in
            // group 1146 has the same form.
            await AddWordToLesson(cordLoader, 2002, 3, true, 1117, "peace;", "妥", "だ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1117, "giving in", "妥協", "だきょう", "").ConfigureAwait(false);

            await DB.AddG(1118, 27, 395, "姫", "asdf").ConfigureAwait(false);
            // Group 1118 ends with 娠, the character of group 1119, which starts with 妊娠.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1118, "princess", "姫", "ひめ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1118, "marriage", "姻", "いん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1118, "matrimony", "婚姻", "こんいん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1118, "pregnancy", "娠", "しん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1119, 27, 396, "娠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1119, "gestation", "妊娠", "にんしん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1119, "recreation", "娯", "ご", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1119, "hobby", "娯楽", "ごらく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1119, "old woman; hag", "婆", "ばばあ", "").ConfigureAwait(false);

            await DB.AddG(1120, 27, 397, "媒", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1120, "mediator", "媒", "ばい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1120, "media", "媒体", "ばいたい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1120, "(one''s) daughter-in-law", "嫁", "よめ", "").ConfigureAwait(false);
            // 嫡 closes group 1120 and becomes group 1121's character. 孤 then closes 1121 and
            // becomes group 1122's character. 嫡出 and 孤児 each open their blocks with flag false.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1120, "legitimate", "嫡", "てき", "not standalone").ConfigureAwait(false);

            await DB.AddG(1121, 27, 398, "嫡", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1121, "legitimate birth", "嫡出", "てきしゅつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1121, "hole", "孔", "あな", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1121, "Confucius", "孔子", "くじ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1121, "orphan; loneliness", "孤", "こ", "").ConfigureAwait(false);

            await DB.AddG(1122, 27, 399, "孤", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1122, "orphan; friendless person", "孤児", "みなしご", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1122, "superintend", "宰", "さい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1122, "chairman", "主宰", "しゅさい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1122, "early night hours", "宵", "よい", "").ConfigureAwait(false);

            // Last block with second argument 27. Its third argument is 400, the upper bound in
            // the level-27 title Lessons 351 - 400 set near the end of the method.
            await DB.AddG(1123, 27, 400, "寡", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1123, "widower", "寡", "か", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1123, "oligopoly", "寡占", "かせん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1123, "hearing; trial", "審", "しん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1123, "deliberation", "審議", "しんぎ", "").ConfigureAwait(false);

            // From group 1124 the second argument becomes 28 and the third continues at 401. The
            // 723 difference still holds: 1124 minus 401.
            await DB.AddG(1124, 28, 401, "尼", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1124, "Buddhist nun", "尼", "あま", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1124, "barracks; camp", "屯", "とん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1124, "occupancy", "駐屯", "ちゅうとん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1124, "sail", "帆", "ほ", "").ConfigureAwait(false);

            await DB.AddG(1125, 28, 402, "帝", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1125, "emperor of Japan", "帝", "ごもん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1125, "Dazaifu director", "帥", "そつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1125, "general of the army", "元帥", "げんすい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1125, "apparition", "幻", "まぼろし", "").ConfigureAwait(false);

            await DB.AddG(1126, 28, 403, "庶", "asdf").ConfigureAwait(false);
            // Group 1126 pairs 庶 with 庶民 and 庸 with 凡庸. In both pairs the compound follows the
            // single character directly.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1126, "commoner", "庶", "しょ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1126, "masses", "庶民", "しょみん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1126, "mediocrity", "庸", "ちからしろ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1126, "banal", "凡庸", "ぼんよう", "").ConfigureAwait(false);

            await DB.AddG(1127, 28, 404, "廉", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1127, "bargain", "廉", "れん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1127, "bargain sale", "廉売", "れんばい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1127, "courts", "廷", "てい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1127, "courtroom", "法廷", "ほうてい", "").ConfigureAwait(false);

            await DB.AddG(1128, 28, 405, "弊", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1128, "harm", "弊", "へい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1128, "malady", "弊害", "へいがい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1128, "two (in documents)", "弐", "に", "").ConfigureAwait(false);
            // 弔う keeps flag true as a character with trailing kana. Group 1128 therefore has three
            // flag-true entries and one false entry (弊害).
            await AddWordToLesson(cordLoader, 2003, 4, true, 1128, "to hold a funeral for", "弔う", "とぶらう", "").ConfigureAwait(false);

            await DB.AddG(1129, 28, 406, "弥", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1129, "increasingly", "弥", "いよよ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1129, "third month of lunar calendar", "弥生", "いやおい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1129, "bowstring", "弦", "つる", "").ConfigureAwait(false);
            // Group 1129 ends with 弧, but group 1130 uses 彰. 彰 therefore opens that block as a
            // single character.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1129, "arc", "弧", "こ", "").ConfigureAwait(false);

            await DB.AddG(1130, 28, 407, "彰", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1130, "patent", "彰", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1130, "awarding", "表彰", "ひょうしょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1130, "sequential", "循", "じゅん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1130, "loop", "循環", "じゅんかん", "").ConfigureAwait(false);

            await DB.AddG(1131, 28, 408, "忌", "asdf").ConfigureAwait(false);
            // Group 1131 opens with 忌まわしい, a character followed by four kana. The DB.AddG
            // character 忌 is the character of that form.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1131, "ominous", "忌まわしい", "いまわしい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1131, "to put up with", "忍ぶ", "しのぶ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1131, "constancy", "恒", "こう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1131, "custom", "恒例", "こうれい", "").ConfigureAwait(false);

            await DB.AddG(1132, 28, 409, "恭", "asdf").ConfigureAwait(false);
            // 恭しい is a character with two trailing kana and carries flag true. The block's last
            // entry, 悦, becomes the character of group 1133, which opens with 満悦.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1132, "respectful", "恭しい", "うやうやしい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1132, "composed", "悠", "ゆう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1132, "permanence", "悠久", "ゆうきゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1132, "rejoicing", "悦", "えつ", "").ConfigureAwait(false);

            await DB.AddG(1133, 28, 410, "悦", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1133, "rapture", "満悦", "まんえつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1133, "to lament", "悼む", "いたむ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1133, "laziness", "惰", "だ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1133, "inertia", "惰性", "だせい", "").ConfigureAwait(false);

            await DB.AddG(1134, 28, 411, "愁", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1134, "distress", "愁", "しゅう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1134, "homesickness", "郷愁", "きょうしゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1134, "mercy", "慈", "じ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1134, "philanthropy", "慈善", "じぜん", "").ConfigureAwait(false);

            await DB.AddG(1135, 28, 412, "憩", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1135, "relaxation", "憩い", "いこい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1135, "to regret", "憾む", "うらむ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1135, "lamentable", "遺憾", "いかん", "").ConfigureAwait(false);
            // 懇 ends group 1135 and starts a long carry-over run. 懇, 抄, 抵, 抽, 拙, 搬, 搾 and 撤 each
            // close one block and become the DB.AddG character of the next, across groups 1136 to
            // 1143.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1135, "courteous", "懇", "こん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1136, 28, 413, "懇", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1136, "informal talk", "懇談", "こんだん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1136, "help; assistance", "扶", "ふ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1136, "maintenance", "扶養", "ふよう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1136, "extract", "抄", "しょう", "").ConfigureAwait(false);

            await DB.AddG(1137, 28, 414, "抄", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1137, "book of selections", "抄本", "しょうほん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1137, "to spread out", "披く", "ひらく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1137, "performing", "披露", "ひろう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1137, "resist", "抵", "てい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1138, 28, 415, "抵", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1138, "friction; resistance", "抵抗", "ていこう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1138, "rub; erase", "抹", "まつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1138, "one brush", "一抹", "いちまつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1138, "extract", "抽", "ちゅう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1139, 28, 416, "抽", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1139, "lottery", "抽選", "ちゅうせん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1139, "to kidnap", "拐かす", "かどわかす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1139, "kidnaping", "誘拐", "ゆうかい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1139, "unskillful", "拙", "せつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1140, 28, 417, "拙", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1140, "rough-and-ready", "拙速", "せっそく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1140, "beat up", "拷", "ごう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1140, "torture", "拷問", "ごうもん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1140, "conveyor", "搬", "はん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1141, 28, 418, "搬", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1141, "carriage", "運搬", "うんぱん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1141, "board a vehicle", "搭", "とう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1141, "built-in", "搭載", "とうさい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1141, "squeeze", "搾", "さく", "not standalone").ConfigureAwait(false);

            await DB.AddG(1142, 28, 419, "搾", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1142, "squeezing dry", "搾取", "さくしゅ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1142, "to take (medicine etc.)", "摂る", "とる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1142, "ingestion", "摂取", "せっしゅ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1142, "withdraw; disarm", "撤", "てつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1143, 28, 420, "撤", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1143, "retreat", "撤退", "てったい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1143, "to possess", "擁する", "ようする", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1143, "mimic", "擬", "ぎ", "not standalone").ConfigureAwait(false);
            // Group 1143 ends with the compound 模擬. The next block, 1144, starts with its own
            // character 敏.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1143, "imitation", "模擬", "もぎ", "").ConfigureAwait(false);

            await DB.AddG(1144, 28, 421, "敏", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1144, "clever", "敏", "びん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1144, "susceptible", "敏感", "びんかん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1144, "old unit of volume", "斗", "と", "").ConfigureAwait(false);
            // Group 1144 has three flag-true single characters (敏, 斗 and 斤) and one compound, 敏感.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1144, "old unit of weight", "斤", "きん", "").ConfigureAwait(false);

            await DB.AddG(1145, 28, 422, "斥", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1145, "reject; repulse", "斥", "せき", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1145, "ostracism", "排斥", "はいせき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1145, "rotation", "旋", "せん", "not standalone").ConfigureAwait(false);
            // The reading passed for 旋風 is つじかぜ. Readings are literal text, and nothing in this
            // method derives or checks them against the written form.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1145, "whirlwind; hullabaloo", "旋風", "つじかぜ", "").ConfigureAwait(false);

            await DB.AddG(1146, 28, 423, "旺", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1146, "flourishing;", "旺", "おう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1146, "brimming with", "旺盛", "おうせい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1146, "insect", "昆", "こん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1146, "bug", "昆虫", "こんちゅう", "").ConfigureAwait(false);

            await DB.AddG(1147, 28, 424, "晶", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1147, "crystal", "晶", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1147, "liquid crystal", "液晶", "えきしょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1147, "daybreak", "暁", "あかとき", "").ConfigureAwait(false);
            // 曹 closes group 1147 and is the character of group 1148, whose first entry, 法曹, is a
            // flag-false compound.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1147, "room for government officials; family", "曹", "そう", "").ConfigureAwait(false);

            await DB.AddG(1148, 28, 425, "曹", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1148, "attorney", "法曹", "ほうそう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1148, "imperial we", "朕", "ちん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1148, "red", "朱", "ひ", "").ConfigureAwait(false);
            // 朽ちる ends group 1148 as a character-plus-kana form. Group 1149 takes just 朽 as its
            // DB.AddG character and begins with 老朽.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1148, "to decay", "朽ちる", "くちる", "").ConfigureAwait(false);

            await DB.AddG(1149, 28, 426, "朽", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1149, "decrepitude; senility", "老朽", "ろうきゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1149, "divide; tear", "析", "せき", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1149, "analysis", "分析", "ぶんせき", "").ConfigureAwait(false);
            // 某 closes group 1149, but group 1150 uses 柳, so 某 is not carried over.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1149, "a certain one", "某", "ぼう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1150, 28, 427, "柳", "asdf").ConfigureAwait(false);
            // Group 1150 has three flag-true entries in a row before the compound 栽培, which reuses
            // the third of them.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1150, "willow", "柳", "やなぎ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1150, "stopcock", "栓", "せん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1150, "planting", "栽", "さい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1150, "cultivation", "栽培", "さいばい", "").ConfigureAwait(false);

            await DB.AddG(1151, 28, 428, "桃", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1151, "peach", "桃", "もも", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1151, "mulberry tree", "桑", "くわ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1151, "chess piece", "棋", "き", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1151, "Japanese chess", "将棋", "しょうぎ", "").ConfigureAwait(false);

            await DB.AddG(1152, 28, 429, "棺", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1152, "casket", "棺", "きゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1152, "spine", "椎", "つい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1152, "spinal disk", "椎間板", "ついかんばん", "").ConfigureAwait(false);
            // 楼 and 款 are both carried forward. 楼 ends group 1152 and opens 1153 as 楼閣; 款 ends
            // 1153 and opens 1154 as 借款.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1152, "watchtower", "楼", "ろう", "").ConfigureAwait(false);

            await DB.AddG(1153, 28, 430, "楼", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1153, "multistoried building", "楼閣", "ろうかく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1153, "vat; tank", "槽", "そう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1153, "aquarium", "水槽", "すいそう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1153, "friendly feeling", "款", "かん", "").ConfigureAwait(false);

            await DB.AddG(1154, 28, 431, "款", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1154, "international loan", "借款", "しゃっかん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1154, "resigning", "殉", "じゅん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1154, "martyrdom", "殉教", "じゅんきょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1154, "bay", "江", "え", "").ConfigureAwait(false);

            await DB.AddG(1155, 28, 432, "汰", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1155, "to shake", "汰", "ゆる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1155, "one hundred-millionth", "沙", "さ", "").ConfigureAwait(false);
            // 沙汰 combines the two single characters added just before it, 汰 and 沙, each in its own
            // flag-true entry. Its gloss lists four items separated by semicolons.
            await AddWordToLesson(cordLoader, 2002, 3, false, 1155, "matter; sentence; instructions; update", "沙汰", "さた", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1155, "ooze; secrete", "泌", "ひ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1156, 28, 433, "泌", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1156, "secretion", "分泌", "ぶんぴ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1156, "Thailand", "泰", "たい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1156, "cave", "洞", "ほら", "").ConfigureAwait(false);
            // Group 1156 has three flag-true single characters after 分泌. The last of them, 洪,
            // becomes group 1157's character and opens that block as 洪水.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1156, "Hungary", "洪", "こう", "").ConfigureAwait(false);

            await DB.AddG(1157, 28, 434, "洪", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1157, "flooding", "洪水", "こうずい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1157, "purify", "浄", "じょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1157, "purification; purge", "浄化", "じょうか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1157, "inlet; beach", "浦", "うら", "").ConfigureAwait(false);

            await DB.AddG(1158, 28, 435, "浪", "asdf").ConfigureAwait(false);
            // The written form １浪 begins with a full-width digit, not the ASCII digit 1. The
            // string is passed unchanged, so anything comparing or sorting these forms sees the
            // full-width character.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1158, "retaking college entrance exams", "１浪", "いちろう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1158, "horizon", "涯", "はて", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1158, "as long as one lives", "生涯", "しょうがい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1158, "graceful", "淑", "しゅく", "not standalone").ConfigureAwait(false);

            await DB.AddG(1159, 28, 436, "淑", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1159, "lady", "淑女", "しゅくじょ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1159, "go cross; ferry", "渉", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1159, "talks; meetings", "交渉", "こうしょう", "").ConfigureAwait(false);
            // 渓 closes group 1159 and becomes the character of group 1160, which opens with 渓谷.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1159, "mountain stream", "渓", "けい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1160, 28, 437, "渓", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1160, "canyon", "渓谷", "けいこく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1160, "seven (formal)", "漆", "なな", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1160, "boundless", "漠", "ばく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1160, "desert", "砂漠", "さばく", "").ConfigureAwait(false);

            await DB.AddG(1161, 28, 438, "漸", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1161, "steadily", "漸", "ぜん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1161, "steady advance", "漸進", "ぜんしん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1161, "excessive", "濫", "らん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1161, "churning out", "濫造", "らんぞう", "").ConfigureAwait(false);

            await DB.AddG(1162, 28, 439, "炉", "asdf").ConfigureAwait(false);
            // 原子炉 places 炉 last. Compounds in these blocks can have the block's character at any
            // position.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1162, "furnace", "炉", "ろ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1162, "nuclear reactor", "原子炉", "げんしろ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1162, "vehement", "烈", "れつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1162, "severe", "強烈", "きょうれつ", "").ConfigureAwait(false);

            await DB.AddG(1163, 28, 440, "煩", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1163, "sickness", "煩い", "わずらい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1163, "peerage", "爵", "さく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1163, "earl", "伯爵", "はくしゃく", "").ConfigureAwait(false);
            // 牲 ends group 1163 but is not the next DB.AddG character. Group 1164 uses 犠 and then
            // adds 犠牲者, which contains both 犠 and 牲.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1163, "offering (to a god)", "牲", "にえ", "").ConfigureAwait(false);

            await DB.AddG(1164, 28, 441, "犠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1164, "sacrifice", "犠", "ぎ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1164, "victim", "犠牲者", "ぎせいしゃ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1164, "hunting / gathering", "狩り", "かり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1164, "shooting", "猟", "りょう", "").ConfigureAwait(false);

            await DB.AddG(1165, 28, 442, "猶", "asdf").ConfigureAwait(false);
            // 猶あらじ is a character followed by three kana and has flag true. The next entry, 執行猶予,
            // is a four-character compound.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1165, "shall not finish like this", "猶あらじ", "なおあらじ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1165, "suspended sentence", "執行猶予", "しっこうゆうよ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1165, "jewel", "珠", "しゅ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1165, "pearl", "真珠", "しんじゅ", "").ConfigureAwait(false);

            await DB.AddG(1166, 28, 443, "瑠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1166, "lapis lazuli\u200b (color)", "瑠", "る", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1166, "glassy", "璃", "り", "not standalone").ConfigureAwait(false);
            // 浄瑠璃 reuses 浄 from group 1157 together with 瑠 and 璃 from this block.
            await AddWordToLesson(cordLoader, 2002, 3, false, 1166, "dramatic recitation", "浄瑠璃", "じょうるり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1166, "emperor''s seal", "璽", "じ", "").ConfigureAwait(false);

            await DB.AddG(1167, 28, 444, "畔", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1167, "levee", "畔", "はん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1167, "lake shore", "湖畔", "こはん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1167, "crop row", "畝", "うね", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1167, "epidemic", "疫", "えき", "not standalone").ConfigureAwait(false);

            await DB.AddG(1168, 28, 445, "疫", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1168, "immunisation", "免疫", "めんえき", "").ConfigureAwait(false);
            // サル痘 starts with katakana before the character, and its reading サルとう keeps the
            // katakana too. The entry still has flag true.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1168, "monkeypox", "サル痘", "サルとう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1168, "smallpox inoculation", "種痘", "しゅとう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1168, "diarrhoea", "痢", "り", "").ConfigureAwait(false);

            await DB.AddG(1169, 28, 446, "痢", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1169, "diarrhoea", "下痢", "げり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1169, "cure", "癒", "ゆ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1169, "collusive relationship", "癒着", "ゆちゃく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1169, "ignoramus", "盲", "めしい", "").ConfigureAwait(false);

            await DB.AddG(1170, 28, 447, "睦", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1170, "to be intimate with", "睦む", "むつむ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1170, "clear", "瞭", "りょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1170, "articulate", "明瞭", "めいりょう", "").ConfigureAwait(false);
            // 矯める ends group 1170, and group 1171 takes 矯. The following blocks chain the same way
            // through 硫 and 祉 into groups 1172 and 1173.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1170, "to cure", "矯める", "ためる", "").ConfigureAwait(false);

            await DB.AddG(1171, 28, 448, "矯", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1171, "reform", "矯正", "きょうせい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1171, "nitrate", "硝", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1171, "nitric acid", "硝酸", "しょうさん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1171, "sulphur", "硫", "りゅう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1172, 28, 449, "硫", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1172, "sulphur", "硫黄", "ゆおう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1172, "reef", "礁", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1172, "sunken rock", "暗礁", "あんしょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1172, "welfare", "祉", "し", "not standalone").ConfigureAwait(false);

            await DB.AddG(1173, 28, 450, "祉", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1173, "social service", "福祉", "ふくち", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1173, "auspicious sign", "祥", "しょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1173, "deplorable event", "不祥事", "ふしょうじ", "").ConfigureAwait(false);
            // 禍 closes group 1173, the last block with second argument 28 (third argument 450),
            // and becomes the character of group 1174 on the next DB.AddG.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1173, "calamity", "禍", "か", "not standalone").ConfigureAwait(false);

            // The second argument switches to 29 at group 1174, with third argument 451. 1174
            // minus 451 is again 723.
            await DB.AddG(1174, 29, 451, "禍", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1174, "catastrophe", "惨禍", "さんか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1174, "annual tax", "租", "そ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1174, "taxation", "租税", "そぜい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1174, "salary", "秩", "ちつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1175, 29, 452, "秩", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1175, "method", "秩序", "ちつじょ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1175, "harvest", "穫", "かく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1175, "returns", "収穫", "しゅうかく", "").ConfigureAwait(false);
            // The form 窃ちゃり mixes a character and kana. Group 1176 takes 窃 from it as its DB.AddG
            // character and opens with 窃盗.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1175, "bicycle theft", "窃ちゃり", "せっちゃり", "").ConfigureAwait(false);

            await DB.AddG(1176, 29, 453, "窃", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1176, "larceny", "窃盗", "せっとう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1176, "obstruct", "窒", "ちつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1176, "nitrogen", "窒素", "ちっそ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1176, "kiln", "窯", "かま", "").ConfigureAwait(false);

            await DB.AddG(1177, 29, 454, "竜", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1177, "dragon", "竜", "りょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1177, "deliberately", "篤と", "とくと", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1177, "on the verge of death", "危篤", "きとく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1177, "register", "簿", "ぼ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1178, 29, 455, "簿", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1178, "roster", "名簿", "めいぼ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1178, "rough", "粗い", "あらい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1178, "quietly", "粛", "しゅく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1178, "self-discipline", "自粛", "じしゅく", "").ConfigureAwait(false);

            await DB.AddG(1179, 29, 456, "糾", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1179, "to twist something", "糾う", "あざなう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1179, "disorder", "紛糾", "ふんきゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1179, "coat of arms", "紋", "もん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1179, "to make yarn", "紡ぐ", "つむぐ", "").ConfigureAwait(false);

            await DB.AddG(1180, 29, 457, "累", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1180, "involvement", "累", "るい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1180, "accumulation", "累積", "るいせき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1180, "fiber", "維", "い", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1180, "improvement", "維持", "いじ", "").ConfigureAwait(false);

            await DB.AddG(1181, 29, 458, "緯", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1181, "horizontal", "緯", "い", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1181, "longitude and latitude", "経緯", "たてよこ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1181, "repair", "繕", "ぜん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1181, "mending", "修繕", "しゅうぜん", "").ConfigureAwait(false);

            await DB.AddG(1182, 29, 459, "繭", "asdf").ConfigureAwait(false);
            // 罷り carries flag true with trailing kana. 羅 at the end of the block becomes group
            // 1183's character; that block's first entry, 修羅場, is a three-character compound.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1182, "cocoon", "繭", "まゆ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1182, "humble verbal prefix", "罷り", "まかり", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1182, "discharge", "罷免", "ひめん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1182, "gauze", "羅", "ら", "not standalone").ConfigureAwait(false);

            await DB.AddG(1183, 29, 460, "羅", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1183, "location of carnage", "修羅場", "しゅらじょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1183, "father", "翁", "おきな", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1183, "decrease", "耗", "こう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1183, "waste", "消耗", "しょうこう", "").ConfigureAwait(false);

            await DB.AddG(1184, 29, 461, "聴", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1184, "listen", "聴", "ちょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1184, "listening (to the radio, etc.)", "聴取", "ちょうしゅ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1184, "to be named after", "肖る", "あやかる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1184, "picture", "肖像", "しょうぞう", "").ConfigureAwait(false);

            await DB.AddG(1185, 29, 462, "肢", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1185, "limbs; arms and legs", "肢", "し", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1185, "options", "選択肢", "せんたくし", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1185, "obese;fat", "肪", "ぼう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1185, "suet", "脂肪", "しぼう", "").ConfigureAwait(false);

            await DB.AddG(1186, 29, 463, "胆", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1186, "gall bladder", "胆", "たん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1186, "audacious", "大胆", "だいたん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1186, "womb", "胎", "はら", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1186, "unborn child", "胎児", "たいじ", "").ConfigureAwait(false);

            await DB.AddG(1187, 29, 464, "胞", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1187, "sac; sheath", "胞", "ほう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1187, "cell", "細胞", "さいほう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1187, "large ship", "舶", "つむ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1187, "seacraft", "船舶", "せんぱく", "").ConfigureAwait(false);

            await DB.AddG(1188, 29, 465, "艇", "asdf").ConfigureAwait(false);
            // 艦艇 places the block's character second. Group 1188 then ends with two flag-true
            // entries, 芋 and 芳しい.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1188, "boat", "艇", "てい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1188, "warships", "艦艇", "かんてい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1188, "yam", "芋", "いも", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1188, "aromatic; favorable", "芳しい", "かんばしい", "").ConfigureAwait(false);

            await DB.AddG(1189, 29, 466, "菊", "asdf").ConfigureAwait(false);
            // Groups 1189, 1190 and 1191 contain only flag-true entries, four each, with no
            // compound. An entry with an empty note and one with not standalone (薫) sit side by
            // side in the same block.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1189, "chrysanthemum", "菊", "きく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1189, "firewood", "薪", "たきぎ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1189, "fragrant", "薫", "くん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1189, "indigo (colour)", "藍", "あい", "").ConfigureAwait(false);

            await DB.AddG(1190, 29, 467, "藤", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1190, "wistaria", "藤", "ふじ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1190, "province", "藩", "はん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1190, "duckweed", "藻", "も", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1190, "to tyrannize", "虐げる", "しいたげる", "").ConfigureAwait(false);

            await DB.AddG(1191, 29, 468, "虞", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1191, "fear; horror", "虞", "おそれ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1191, "rainbow", "虹", "にじ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1191, "mosquito", "蚊", "か", "").ConfigureAwait(false);
            // The reading for 蛍 is given in katakana (ホタル), not hiragana. The method passes
            // whichever script appears in the literal.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1191, "glowworm", "蛍", "ホタル", "").ConfigureAwait(false);

            await DB.AddG(1192, 29, 469, "蛮", "asdf").ConfigureAwait(false);
            // 蛮カラ pairs the character with katakana, and its reading バンカラ is also katakana. The
            // entry has flag true and is followed by the compound 野蛮 with false.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1192, "scruffy", "蛮カラ", "バンカラ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1192, "uncivilised", "野蛮", "やばん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1192, "dissolve;melt", "融", "ゆう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1192, "circulation of money", "金融", "きんゆう", "").ConfigureAwait(false);

            await DB.AddG(1193, 29, 470, "衷", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1193, "inmost; heart", "衷", "ちゅう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1193, "eclecticism", "折衷", "せっちゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1193, "abundant", "裕", "ゆう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1193, "scope; calm", "余裕", "よゆう", "").ConfigureAwait(false);

            await DB.AddG(1194, 29, 471, "褐", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1194, "dark indigo", "褐", "かちん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1194, "tan colour", "褐色", "かっしょく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1194, "leadership; victory", "覇", "は", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1194, "successive championships", "連覇", "れんぱ", "").ConfigureAwait(false);

            await DB.AddG(1195, 29, 472, "訟", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1195, "sue", "訟", "しょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1195, "lawsuit", "訴訟", "そしょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1195, "lie", "詐", "さ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1195, "scam", "詐欺", "さぎ", "").ConfigureAwait(false);

            await DB.AddG(1196, 29, 473, "詔", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1196, "imperial edict", "詔", "しょう", "").ConfigureAwait(false);
            // Group 1196 consists of 詔 and three character-plus-kana verbs, all flag true, so it
            // adds no compound.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1196, "to intone", "詠む", "よむ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1196, "to remonstrate", "諭す", "さとす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1196, "to deliberate", "諮る", "はかる", "").ConfigureAwait(false);

            await DB.AddG(1197, 29, 474, "謀", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1197, "strategy", "謀", "はかりごと", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1197, "audience", "謁", "えつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1197, "copy of something", "謄", "とう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1197, "transcript", "謄本", "とうほん", "").ConfigureAwait(false);

            await DB.AddG(1198, 29, 475, "謹", "asdf").ConfigureAwait(false);
            // 謹んで has flag true as a character-plus-kana form. 貞 (note not standalone) and 賊
            // (empty note) follow as flag-true entries without a matching compound.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1198, "reverently", "謹んで", "つつしんで", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1198, "discipline", "謹慎", "きんしん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1198, "righteousness", "貞", "てい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1198, "burglar; traitor", "賊", "ぞく", "").ConfigureAwait(false);

            await DB.AddG(1199, 29, 476, "賓", "asdf").ConfigureAwait(false);
            // すい賓 begins with two kana before the character and carries flag true. Group 1199
            // continues with 迎賓館 and 賜杯 as its flag-false entries.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1199, "fifth lunar month", "すい賓", "すいひん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1199, "guest house", "迎賓館", "げいひんかん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1199, "to honour", "賜る", "たまわる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1199, "trophy given by the Emperor", "賜杯", "しはい", "").ConfigureAwait(false);

            await DB.AddG(1200, 29, 477, "賠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1200, "compensation", "賠", "ばい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1200, "damages", "賠償", "ばいしょう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1200, "prose; poem", "賦", "ふ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1200, "hire-purchase", "割賦", "わっぷ", "").ConfigureAwait(false);

            await DB.AddG(1201, 29, 478, "赦", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1201, "amnesty", "赦", "しゃ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1201, "pardon", "恩赦", "おんしゃ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1201, "trample", "践", "せん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1201, "implementation", "実践", "じっせん", "").ConfigureAwait(false);

            await DB.AddG(1202, 29, 479, "軌", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1202, "wheel track", "軌", "き", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1202, "railroad track", "軌道", "きどう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1202, "contrast; compare", "較", "かく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1202, "comparison", "比較", "ひかく", "").ConfigureAwait(false);

            await DB.AddG(1203, 29, 480, "轄", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1203, "control", "轄", "かつ", "not standalone").ConfigureAwait(false);
            // The gloss control is used for both 轄 and 管轄, so the gloss alone does not tell these
            // two entries apart; the written form does.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1203, "control", "管轄", "かんかつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1203, "swift", "迅", "じん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1203, "expeditious", "迅速", "じんそく", "").ConfigureAwait(false);

            await DB.AddG(1204, 29, 481, "迭", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1204, "alternation", "迭", "てつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1204, "replacement", "更迭", "こうてつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1204, "drive away", "逐", "ちく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1204, "destroyer ship", "駆逐艦", "くちくかん", "").ConfigureAwait(false);

            await DB.AddG(1205, 29, 482, "逓", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1205, "relay", "逓", "てい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1205, "communications", "逓信", "ていしん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1205, "departed", "逝", "せい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1205, "passing", "逝去", "せいきょ", "").ConfigureAwait(false);

            await DB.AddG(1206, 29, 483, "遵", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1206, "abide by", "遵", "じゅん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1206, "compliance", "遵守", "じゅんしゅ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1206, "transition", "遷", "せん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1206, "vicissitudes", "変遷", "へんせん", "").ConfigureAwait(false);

            await DB.AddG(1207, 29, 484, "還", "asdf").ConfigureAwait(false);
            // アラ還 starts with katakana, and its reading アラカン is katakana. The entry has flag true,
            // like the single-character openers.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1207, "older person", "アラ還", "アラカン", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1207, "restoration", "返還", "へんかん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1207, "what?", "那", "な", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1207, "master", "旦那", "だんな", "").ConfigureAwait(false);

            await DB.AddG(1208, 29, 485, "邦", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1208, "home country", "邦", "ほう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1208, "union", "連邦", "れんぽう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1208, "nth child", "郎", "ろう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1208, "bridegroom", "新郎", "しんろう", "").ConfigureAwait(false);

            await DB.AddG(1209, 29, 486, "郭", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1209, "enclosure", "郭", "かく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1209, "fringe organization", "外郭団体", "がいかくだんたい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1209, "vinegar", "酢", "す", "").ConfigureAwait(false);
            // 酪 starts another carry-over run. 酪, 酵, 采, 銘 and 錬 each end one block and are the
            // DB.AddG characters of groups 1210 to 1214; the last of them arrives via the form 錬る.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1209, "fermented milk drink", "酪", "らく", "").ConfigureAwait(false);

            await DB.AddG(1210, 29, 487, "酪", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1210, "dairy farming", "酪農", "らくのう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1210, "retribution", "酬", "しゅう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1210, "toll", "報酬", "ほうしゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1210, "fermentation", "酵", "こう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1211, 29, 488, "酵", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1211, "enzyme", "酵素", "こうそ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1211, "to brew", "醸す", "かもす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1211, "fermenting", "醸成", "じょうせい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1211, "die", "采", "さえ", "").ConfigureAwait(false);

            await DB.AddG(1212, 29, 489, "采", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1212, "betrothal gift", "納采", "のうさい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1212, "explanation", "釈", "しゃく", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1212, "construction", "解釈", "かいしゃく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1212, "inscription", "銘", "めい", "not standalone").ConfigureAwait(false);

            await DB.AddG(1213, 29, 490, "銘", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1213, "description", "銘柄", "めいがら", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1213, "to coin", "鋳る", "いる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1213, "fine clothes", "錦", "にしき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1213, "to temper steel", "錬る", "ねる", "").ConfigureAwait(false);

            await DB.AddG(1214, 29, 491, "錬", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1214, "smelting", "精錬", "せいれん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1214, "tranquilize", "鎮", "ちん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1214, "subjugation", "鎮圧", "ちんあつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1214, "faction", "閥", "ばつ", "").ConfigureAwait(false);

            await DB.AddG(1215, 29, 492, "閲", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1215, "inspection", "閲", "えつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1215, "censorship", "検閲", "けんえつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1215, "war", "闘", "とう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1215, "combat", "戦闘", "せんとう", "").ConfigureAwait(false);

            await DB.AddG(1216, 29, 493, "附", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1216, "to attach", "附ける", "つける", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1216, "battle formation", "陣", "じん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1216, "obeisance", "陪", "ばい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1216, "jury", "陪審", "ばいしん", "").ConfigureAwait(false);

            await DB.AddG(1217, 29, 494, "隆", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1217, "prosperity", "隆", "りゅう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1217, "thriving", "隆盛", "りゅうせい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1217, "clerical script", "隷", "れい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1217, "slavery", "奴隷", "どれい", "").ConfigureAwait(false);

            await DB.AddG(1218, 29, 495, "雌", "asdf").ConfigureAwait(false);
            // Group 1218 ends with 霜, which is not carried over; group 1219 uses 韻.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1218, "female animal", "雌", "めす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1218, "demand", "需", "じゅ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1218, "request", "需要", "じゅよう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1218, "gray hair", "霜", "しも", "").ConfigureAwait(false);

            await DB.AddG(1219, 29, 496, "韻", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1219, "rhyme", "韻", "いん", "").ConfigureAwait(false);
            // 須らく is a character with two trailing kana and flag true. 必須 follows as the compound.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1219, "by all means", "須らく", "すべからく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1219, "necessary", "必須", "ひっすう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1219, "disseminate", "頒", "はん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1220, 29, 497, "頒", "asdf").ConfigureAwait(false);
            // 頒 closes group 1219 and opens group 1220 as 頒布.
            await AddWordToLesson(cordLoader, 2000, 1, false, 1220, "circulation", "頒布", "はんぷ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1220, "starve", "餓", "が", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1220, "hunger", "飢餓", "きが", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1220, "board game piece", "駒", "こま", "").ConfigureAwait(false);

            await DB.AddG(1221, 29, 498, "騎", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1221, "counter for horsemen", "騎", "き", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1221, "jockey", "騎手", "きしゅ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1221, "jumping up", "騰", "とう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1221, "steep price rise", "高騰", "こうとう", "").ConfigureAwait(false);

            await DB.AddG(1222, 29, 499, "髄", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1222, "pith", "髄", "ずい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1222, "one''s mind", "骨髄", "こつずい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1222, "whale", "鯨", "くじら", "").ConfigureAwait(false);
            // Group 1222 is the last block with second argument 29; its third argument is 499.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1222, "chicken meat", "鶏", "にわとり", "").ConfigureAwait(false);

            // From group 1223 the second argument becomes 30 and the third is 500; 1223 minus 500
            // is 723. Group 1223 has four flag-true entries and no compound.
            await DB.AddG(1223, 30, 500, "鶴", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1223, "crane (bird)", "鶴", "つる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1223, "small peninsula", "埼", "さき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1223, "Japanese horse chestnut", "栃", "とち", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1223, "briar", "茨", "し", "not standalone").ConfigureAwait(false);

            await DB.AddG(1224, 30, 501, "阜", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1224, "hill", "阜", "つかさ", "").ConfigureAwait(false);
            // 岐阜 combines 阜 from this block with 岐, added in group 1082, and has flag false.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1224, "Gifu (city, prefecture)", "岐阜", "ぎふ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1224, "skewer", "串", "くし", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1224, "food served over rice", "丼", "どん", "").ConfigureAwait(false);

            await DB.AddG(1225, 30, 502, "乞", "asdf").ConfigureAwait(false);
            // 乞う opens group 1225. 傲 at its end becomes the character of group 1226, which begins
            // with 傲慢.
            await AddWordToLesson(cordLoader, 2000, 1, true, 1225, "to invite", "乞う", "こう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1225, "companion", "侶", "りょ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1225, "bonze", "僧侶", "そうりょ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1225, "be proud", "傲", "ごう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1226, 30, 503, "傲", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1226, "overbearing", "傲慢", "ごうまん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1226, "a wee bit", "僅", "きん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1226, "dark", "冥", "みょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1226, "advantage", "冥利", "みょうり", "").ConfigureAwait(false);

            await DB.AddG(1227, 30, 504, "刹", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1227, "Buddhist temple", "刹", "さつ", "").ConfigureAwait(false);
            // 剝 is a single character with flag true and an empty note. Group 1227 has three
            // flag-true entries before 勃発.
            await AddWordToLesson(cordLoader, 2001, 2, true, 1227, "to peel", "剝", "むく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1227, "suddenness", "勃", "ぼつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1227, "sudden occurrence", "勃発", "ぼっぱつ", "").ConfigureAwait(false);

            await DB.AddG(1228, 30, 505, "勾", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1228, "slope", "勾", "こう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1228, "gradient", "勾配", "こうばい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1228, "spell;\u3000curse", "呪", "じゅ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1228, "incantation", "呪術", "じゅじゅつ", "").ConfigureAwait(false);

            await DB.AddG(1229, 30, 506, "咽", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1229, "to be smothered", "咽ぶ", "むせぶ", "").ConfigureAwait(false);
            // 耳鼻咽喉科 is a five-character compound with flag false.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1229, "ear, nose and throat department", "耳鼻咽喉科", "じびいんこうか", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1229, "food held in one''s mouth", "哺", "ほ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1229, "mammalian", "哺乳類", "ほにゅうるい", "").ConfigureAwait(false);

            await DB.AddG(1230, 30, 507, "喩", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1230, "metaphor", "喩", "ゆ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1230, "parable", "比喩", "けいゆ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1230, "ridicule", "嘲", "ちょう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1230, "laughing at oneself", "自嘲", "じちょう", "").ConfigureAwait(false);

            await DB.AddG(1231, 30, 508, "堆", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1231, "piled high", "堆", "たい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1231, "manure", "堆肥", "たいひ", "").ConfigureAwait(false);
            // 塡める ends in kana and has flag true. The next entry, 妖しい, ends group 1231, and group
            // 1232 takes 妖 as its character and opens with 妖怪.
            await AddWordToLesson(cordLoader, 2002, 3, true, 1231, "to insert something", "塡める", "はめる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1231, "enchanting", "妖しい", "あやしい", "").ConfigureAwait(false);

            await DB.AddG(1232, 30, 509, "妖", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1232, "yōkai", "妖怪", "ようかい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1232, "jealous", "嫉", "しつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1232, "envy", "嫉妬", "しっと", "").ConfigureAwait(false);
            // 彙, 恣 and 慄 carry over in turn: each closes a block and is the DB.AddG character of
            // groups 1233, 1234 and 1235. Each of those blocks starts with a flag-false compound:
            // 語彙, 恣意 and 戦慄.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1232, "type", "彙", "い", "").ConfigureAwait(false);

            await DB.AddG(1233, 30, 510, "彙", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1233, "terminology", "語彙", "ごい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1233, "to bear a grudge", "怨ずる", "えんずる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1233, "hatred", "怨念", "おんねん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1233, "selfish", "恣", "し", "not standalone").ConfigureAwait(false);

            await DB.AddG(1234, 30, 511, "恣", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1234, "whim", "恣意", "しい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1234, "be afraid of", "惧", "ぐ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1234, "fear", "危惧", "きぐ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1234, "fear", "慄", "りつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1235, 30, 512, "慄", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1235, "trembling with fear", "戦慄", "せんりつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1235, "yearn for", "憬", "けい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1235, "adoration", "憧憬", "しょうけい", "").ConfigureAwait(false);
            // 拉 ends group 1235, but group 1236 uses 挫, so that block opens with 挫 itself rather
            // than a compound.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1235, "crush", "拉", "らつ", "not standalone").ConfigureAwait(false);

            await DB.AddG(1236, 30, 513, "挫", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1236, "discourage", "挫", "ざ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1236, "discouragement", "挫折", "ざせつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1236, "to capture", "捉える", "とらえる", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1236, "make progress", "捗", "ちょく", "not standalone").ConfigureAwait(false);

            await DB.AddG(1237, 30, 514, "捻", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1237, "twirl", "捻", "ねん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1237, "seriousness", "摯", "し", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1237, "serious", "真摯", "しんし", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1237, "blotchiness", "斑", "むら", "").ConfigureAwait(false);

            await DB.AddG(1238, 30, 515, "曽", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1238, "formerly", "曽", "ひ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1238, "stockade", "柵", "さく", "not standalone").ConfigureAwait(false);
            // The reading for 柿 is in katakana (カキ), as is キバ for 牙 in group 1242.
            await AddWordToLesson(cordLoader, 2002, 3, true, 1238, "Japanese persimmon", "柿", "カキ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1238, "order of magnitude", "桁", "けた", "").ConfigureAwait(false);

            await DB.AddG(1239, 30, 516, "梗", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1239, "for the most part", "梗", "こう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1239, "myocardial infarction", "心筋梗塞", "しんきんこうそく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1239, "standard style", "楷", "かい", "").ConfigureAwait(false);
            // 楷 and 楷書 share the gloss standard style; the written forms distinguish the two
            // entries.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1239, "standard style", "楷書", "かいしょ", "").ConfigureAwait(false);

            await DB.AddG(1240, 30, 517, "毀", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1240, "destroy; be ruined", "毀", "き", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1240, "harm", "毀損", "きそん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1240, "spread out; wide", "氾", "はん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1240, "deluge; plethora", "氾濫", "はんらん", "").ConfigureAwait(false);

            await DB.AddG(1241, 30, 518, "汎", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1241, "pan-", "汎", "はん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1241, "fertility", "沃", "よく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1241, "lewdness", "淫", "いん", "not standalone").ConfigureAwait(false);
            // Group 1241 holds four flag-true single characters and no compound. Its last, 煎,
            // becomes the character of group 1242, which opens with 煎茶.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1241, "broil; boil", "煎", "せん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1242, 30, 519, "煎", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1242, "medium-grade green tea", "煎茶", "せんちゃ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1242, "fang", "牙", "キバ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1242, "make sport of", "玩", "がん", "not standalone").ConfigureAwait(false);
            // The reading passed for 玩具 is おもちゃ. As elsewhere, the reading is literal text with no
            // check against the characters.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1242, "plaything", "玩具", "おもちゃ", "").ConfigureAwait(false);

            await DB.AddG(1243, 30, 520, "畏", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1243, "majestic", "畏", "い", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1243, "respect", "畏敬", "いけい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1243, "capital", "畿", "き", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1243, "Kinki region", "近畿", "きんき", "").ConfigureAwait(false);

            await DB.AddG(1244, 30, 521, "痕", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1244, "foot print", "痕", "こん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1244, "evidence", "痕跡", "こんせき", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1244, "boil; tumor", "瘍", "よう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1244, "neoplasia", "腫瘍", "しゅよう", "").ConfigureAwait(false);

            await DB.AddG(1245, 30, 522, "窟", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1245, "cavern", "窟", "くつ", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1245, "grotto", "洞窟", "どうくつ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1245, "slip of paper", "箋", "せん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1245, "prescription", "処方箋", "しょほうせん", "").ConfigureAwait(false);

            await DB.AddG(1246, 30, 523, "籠", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1246, "cage", "籠", "かご", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1246, "fine; not coarse)", "緻", "ち", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1246, "subtle", "精緻", "せいち", "").ConfigureAwait(false);
            // 羞, 脊 and 腺 carry over from groups 1246, 1247 and 1248 into the next three DB.AddG
            // calls. Each of those blocks opens with a compound containing the character: 羞恥, 脊椎
            // and 甲状腺.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1246, "feel ashamed", "羞", "しゅう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1247, 30, 524, "羞", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1247, "shame", "羞恥", "しゅうち", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1247, "envious", "羨", "せん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1247, "envy", "羨望", "せんぼう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1247, "stature; height", "脊", "せき", "not standalone").ConfigureAwait(false);

            await DB.AddG(1248, 30, 525, "脊", "asdf").ConfigureAwait(false);
            // 脊椎 uses 椎, first added as a single character in group 1152.
            await AddWordToLesson(cordLoader, 2000, 1, false, 1248, "vertebral column", "脊椎", "せきつい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1248, "kidney", "腎", "むらど", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1248, "kidney", "腎臓", "じんぞう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1248, "gland", "腺", "せん", "not standalone").ConfigureAwait(false);

            await DB.AddG(1249, 30, 526, "腺", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1249, "thyroid gland", "甲状腺", "こうじょうせん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1249, "mortar", "臼", "うす", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1249, "gunwale", "舷", "げん", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1249, "starboard", "右舷", "うげん", "").ConfigureAwait(false);

            await DB.AddG(1250, 30, 527, "萎", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1250, "wither", "萎", "い", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1250, "contraction", "萎縮", "いしゅく", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1250, "Japanese arrowroot", "葛", "くず", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1250, "to cover", "蔽", "おおう", "").ConfigureAwait(false);

            await DB.AddG(1251, 30, 528, "訃", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1251, "news of someone''s death", "訃", "ふ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1251, "obituary", "訃報", "ふほう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1251, "visit a temple", "詣", "けい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1251, "pilgrimage", "参詣", "さんけい", "").ConfigureAwait(false);

            await DB.AddG(1252, 30, 529, "詮", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1252, "result", "詮", "かい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1252, "harmony", "諧", "かい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, false, 1252, "poetry", "俳諧", "はいかい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, true, 1252, "countenance", "貌", "ぼう", "not standalone").ConfigureAwait(false);

            await DB.AddG(1253, 30, 530, "貌", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, false, 1253, "change of appearance", "変貌", "へんぼう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1253, "covet", "貪", "たん", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1253, "bribe", "賂", "まいない", "").ConfigureAwait(false);
            // The reading for 賄賂 is given in katakana (ワイロ), unlike the hiragana reading of 変貌
            // earlier in the same block.
            await AddWordToLesson(cordLoader, 2003, 4, false, 1253, "douceur", "賄賂", "ワイロ", "").ConfigureAwait(false);

            await DB.AddG(1254, 30, 531, "踪", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1254, "remains", "踪", "あと", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, true, 1254, "spicy", "辣い", "からい", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1254, "to deprecate oneself", "遜る", "へりくだる", "").ConfigureAwait(false);
            // Group 1254 contains only flag-true entries: one single character and three
            // character-plus-kana forms.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1254, "to go upstream", "遡る", "さかのぼる", "").ConfigureAwait(false);

            await DB.AddG(1255, 30, 532, "酎", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1255, "sake", "酎", "ちゅう", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1255, "potatoes / rice spirit", "焼酎", "しょうちゅう", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1255, "to awake", "醒", "せい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2003, 4, false, 1255, "stimulant", "覚醒剤", "かくせいざい", "").ConfigureAwait(false);

            await DB.AddG(1256, 30, 533, "錮", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1256, "confinement", "錮", "こ", "not standalone").ConfigureAwait(false);
            // 錮 and 禁錮 share the gloss confinement, as 腎 and 腎臓 share kidney in group 1248.
            await AddWordToLesson(cordLoader, 2001, 2, false, 1256, "confinement", "禁錮", "きんこ", "").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2002, 3, true, 1256, "suddenly", "頓", "とん", "not standalone").ConfigureAwait(false);
            // 頰 closes group 1256 and is not carried over; the final DB.AddG uses 骸.
            await AddWordToLesson(cordLoader, 2003, 4, true, 1256, "cheek", "頰", "ほお", "").ConfigureAwait(false);

            // Final block: group 1257, with second argument 30 and third argument 534. It holds
            // three word entries, so its counters stop at 2002 and 3 rather than 2003 and 4.
            await DB.AddG(1257, 30, 534, "骸", "asdf").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2000, 1, true, 1257, "bone;body;corpse", "骸", "がい", "not standalone").ConfigureAwait(false);
            await AddWordToLesson(cordLoader, 2001, 2, false, 1257, "framework", "形骸", "けいがい", "").ConfigureAwait(false);
            // Last AddWordToLesson call of the method. After it only level titles and group levels
            // remain, and none of those calls use cordLoader.
            await AddWordToLesson(cordLoader, 2002, 3, true, 1257, "noodles; flour", "麺", "めん", "").ConfigureAwait(false);

            // Set level titles
            await DB.SetLevelTitle(8, "Lessons 101 - 150").ConfigureAwait(false);
            // The DB.SetLevelTitle calls form three runs, over levels 8 to 12, 14 to 18 and 20 to
            // 27; 13 and 19 are not used here. Within a run each title advances by 50 lessons. The
            // first run starts at Lessons 101 - 150 for level 8, so level 9 gets 151 - 200.
            await DB.SetLevelTitle(9, "Lessons 151 - 200").ConfigureAwait(false);
            await DB.SetLevelTitle(10, "Lessons 201 - 250").ConfigureAwait(false);
            await DB.SetLevelTitle(11, "Lessons 251 - 300").ConfigureAwait(false);
            // Level 12 closes the first run with Lessons 301 - 345, a span of 45 lessons rather
            // than 50.
            await DB.SetLevelTitle(12, "Lessons 301 - 345").ConfigureAwait(false);

            // The second run restarts at Lessons 1 - 50 for level 14, so the same title text can
            // go to levels in different runs. Lessons 101 - 150, for example, is given to both
            // level 8 and level 16.
            await DB.SetLevelTitle(14, "Lessons 1 - 50").ConfigureAwait(false);
            await DB.SetLevelTitle(15, "Lessons 51 - 100").ConfigureAwait(false);
            await DB.SetLevelTitle(16, "Lessons 101 - 150").ConfigureAwait(false);
            await DB.SetLevelTitle(17, "Lessons 151 - 200").ConfigureAwait(false);
            // Level 18's title, Lessons 201 - 217, spans 17 lessons and ends the second run.
            await DB.SetLevelTitle(18, "Lessons 201 - 217").ConfigureAwait(false);

            // The third run also restarts at Lessons 1 - 50, for level 20, and steps by 50 up to
            // level 27.
            await DB.SetLevelTitle(20, "Lessons 1 - 50").ConfigureAwait(false);
            await DB.SetLevelTitle(21, "Lessons 51 - 100").ConfigureAwait(false);
            await DB.SetLevelTitle(22, "Lessons 101 - 150").ConfigureAwait(false);
            await DB.SetLevelTitle(23, "Lessons 151 - 200").ConfigureAwait(false);
            await DB.SetLevelTitle(24, "Lessons 201 - 250").ConfigureAwait(false);
            await DB.SetLevelTitle(25, "Lessons 251 - 300").ConfigureAwait(false);
            await DB.SetLevelTitle(26, "Lessons 301 - 350").ConfigureAwait(false);
            // Level 27's range, 351 - 400, covers the third arguments 358 to 400 passed to DB.AddG
            // for the blocks created above with second argument 27.
            await DB.SetLevelTitle(27, "Lessons 351 - 400").ConfigureAwait(false);

            // Set lesson levels
            await DB.SetGroupLevel(262, 8).ConfigureAwait(false);

            // DB.SetGroupLevel is called with a group number and a level number, and every level
            // used in these calls also gets a title above. Group numbers in a run step by 50 from
            // one level to the next, and each level receives one more group than the one before
            // it. In the first run that gives 262 for level 8, 312-313 for 9, 362-364 for 10,
            // 412-415 for 11 and 462-466 for 12.
            await DB.SetGroupLevel(312, 9).ConfigureAwait(false);
            await DB.SetGroupLevel(313, 9).ConfigureAwait(false);

            await DB.SetGroupLevel(362, 10).ConfigureAwait(false);
            await DB.SetGroupLevel(363, 10).ConfigureAwait(false);
            await DB.SetGroupLevel(364, 10).ConfigureAwait(false);

            // Four groups, 412 to 415, go to level 11, one more than level 10 received.
            await DB.SetGroupLevel(412, 11).ConfigureAwait(false);
            await DB.SetGroupLevel(413, 11).ConfigureAwait(false);
            await DB.SetGroupLevel(414, 11).ConfigureAwait(false);
            await DB.SetGroupLevel(415, 11).ConfigureAwait(false);

            // Five groups, 462 to 466, go to level 12, ending the first run.
            await DB.SetGroupLevel(462, 12).ConfigureAwait(false);
            await DB.SetGroupLevel(463, 12).ConfigureAwait(false);
            await DB.SetGroupLevel(464, 12).ConfigureAwait(false);
            await DB.SetGroupLevel(465, 12).ConfigureAwait(false);
            await DB.SetGroupLevel(466, 12).ConfigureAwait(false);

            // The second run gives 607 to level 16, 657-658 to level 17 and 707-709 to level 18,
            // again 50 apart and growing by one group per level. Levels 14 and 15 get titles above
            // but no group here.
            await DB.SetGroupLevel(607, 16).ConfigureAwait(false);

            await DB.SetGroupLevel(657, 17).ConfigureAwait(false);
            await DB.SetGroupLevel(658, 17).ConfigureAwait(false);

            await DB.SetGroupLevel(707, 18).ConfigureAwait(false);
            await DB.SetGroupLevel(708, 18).ConfigureAwait(false);
            await DB.SetGroupLevel(709, 18).ConfigureAwait(false);

            // The third run covers levels 22 to 27. It starts at group 824 and steps by 50 to 874,
            // 924, 974, 1024 and 1074, with one to six groups per level. Levels 20 and 21 are
            // titled above but receive no group in these calls.
            await DB.SetGroupLevel(824, 22).ConfigureAwait(false);

            await DB.SetGroupLevel(874, 23).ConfigureAwait(false);
            await DB.SetGroupLevel(875, 23).ConfigureAwait(false);

            await DB.SetGroupLevel(924, 24).ConfigureAwait(false);
            await DB.SetGroupLevel(925, 24).ConfigureAwait(false);
            await DB.SetGroupLevel(926, 24).ConfigureAwait(false);

            await DB.SetGroupLevel(974, 25).ConfigureAwait(false);
            await DB.SetGroupLevel(975, 25).ConfigureAwait(false);
            await DB.SetGroupLevel(976, 25).ConfigureAwait(false);
            await DB.SetGroupLevel(977, 25).ConfigureAwait(false);

            // Five consecutive groups, 1024 to 1028, go to level 26.
            await DB.SetGroupLevel(1024, 26).ConfigureAwait(false);
            await DB.SetGroupLevel(1025, 26).ConfigureAwait(false);
            await DB.SetGroupLevel(1026, 26).ConfigureAwait(false);
            await DB.SetGroupLevel(1027, 26).ConfigureAwait(false);
            await DB.SetGroupLevel(1028, 26).ConfigureAwait(false);

            // The last run puts groups 1074 to 1079 on level 27. That is the same number passed as
            // the second argument to the first 43 DB.AddG calls above, groups 1081 to 1123.
            await DB.SetGroupLevel(1074, 27).ConfigureAwait(false);
            await DB.SetGroupLevel(1075, 27).ConfigureAwait(false);
            await DB.SetGroupLevel(1076, 27).ConfigureAwait(false);
            await DB.SetGroupLevel(1077, 27).ConfigureAwait(false);
            await DB.SetGroupLevel(1078, 27).ConfigureAwait(false);
            // Last statement. Once it completes the returned Task finishes; nothing is reported
            // back beyond completion or an exception.
            await DB.SetGroupLevel(1079, 27).ConfigureAwait(false);
        }
    }
}
