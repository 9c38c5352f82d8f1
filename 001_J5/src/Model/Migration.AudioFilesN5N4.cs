/*
 * Feeds a fixed list of word entries, one by one, to AddAudioFileToWord, awaiting each call before
 * the next starts. Each entry has four strings: a written form in kanji and kana, a kana reading
 * split into segments by dots, a level label ("N5" or "N4"), and a five-digit id padded with
 * zeros. The ids run from "00001" to "00641" and rise by one per call. The first 261 entries carry
 * "N5" and the remaining 380 carry "N4". All data is written inline as literals, so this code
 * computes nothing and keeps no state between runs.
 */
using System;
using System.Threading.Tasks;

namespace J5.Model
{
	public static partial class Migration
	{
		/// <summary>
		/// Private static async method of the static partial class Migration, so only Migration's
		/// own members can call it. It takes no parameters and makes the same 641 calls with the
		/// same arguments every time it runs. A caller learns that every entry has been passed on
		/// only when the returned Task completes. The calls run strictly in order, because each
		/// await finishes before the next line starts. If any call throws, the Task faults and no
		/// later call in the list is reached.
		/// </summary>
		private static async Task AddAudioFiles_N5_N4()
		{
			// Every await here uses ConfigureAwait(false), so the code after an await may resume
			// on a thread other than the caller's. The method reads no thread-bound or UI state
			// between calls, so nothing here depends on which thread runs the next line. This
			// first run gives the numbers one to twelve the ids 00001 to 00012.
			await AddAudioFileToWord("一", "いち", "N5", "00001").ConfigureAwait(false);
			await AddAudioFileToWord("二", "に", "N5", "00002").ConfigureAwait(false);
			await AddAudioFileToWord("三", "さん", "N5", "00003").ConfigureAwait(false);
			await AddAudioFileToWord("四", "よん", "N5", "00004").ConfigureAwait(false);
			await AddAudioFileToWord("五", "ご", "N5", "00005").ConfigureAwait(false);
			await AddAudioFileToWord("六", "ろく", "N5", "00006").ConfigureAwait(false);
			await AddAudioFileToWord("七", "しち", "N5", "00007").ConfigureAwait(false);
			await AddAudioFileToWord("八", "はち", "N5", "00008").ConfigureAwait(false);
			await AddAudioFileToWord("九", "きゅう", "N5", "00009").ConfigureAwait(false);
			// This entry pairs 十 with じゅう. The same written form returns at id 00185 with the
			// reading とお, so the written form alone does not single out one entry. Only the
			// reading and the id tell the two apart.
			await AddAudioFileToWord("十", "じゅう", "N5", "00010").ConfigureAwait(false);
			// A compound reading is split at the boundary between its parts. じゅう.いち has two
			// segments for the two characters 十 and 一, which matches the single readings passed
			// for 十 and 一 at ids 00010 and 00001.
			await AddAudioFileToWord("十一", "じゅう.いち", "N5", "00011").ConfigureAwait(false);
			await AddAudioFileToWord("十二", "じゅう.に", "N5", "00012").ConfigureAwait(false);

			// Single characters and their compounds follow with ids 00013 to 00028. The ids carry
			// on from the previous group with no gap, so the blank lines only group the source and
			// change nothing in the order of the calls.
			await AddAudioFileToWord("口", "くち", "N5", "00013").ConfigureAwait(false);
			// 日 is passed with the reading ひ, and 火 at id 00057 has the same reading. Two entries
			// can share a reading, and the written form is what separates them.
			await AddAudioFileToWord("日", "ひ", "N5", "00014").ConfigureAwait(false);
			await AddAudioFileToWord("白い", "しろ.い", "N5", "00015").ConfigureAwait(false);
			await AddAudioFileToWord("百", "ひゃく", "N5", "00016").ConfigureAwait(false);
			await AddAudioFileToWord("千", "せん", "N5", "00017").ConfigureAwait(false);
			await AddAudioFileToWord("万", "まん", "N5", "00018").ConfigureAwait(false);
			await AddAudioFileToWord("人", "ひと", "N5", "00019").ConfigureAwait(false);
			await AddAudioFileToWord("分", "ふん", "N5", "00020").ConfigureAwait(false);
			await AddAudioFileToWord("土", "つち", "N5", "00021").ConfigureAwait(false);
			await AddAudioFileToWord("時", "とき", "N5", "00022").ConfigureAwait(false);
			await AddAudioFileToWord("週", "しゅう", "N5", "00023").ConfigureAwait(false);
			await AddAudioFileToWord("月", "つき", "N5", "00024").ConfigureAwait(false);
			// 午 is given ご, the same reading as 五 (id 00005) and 語 (id 00115). Three different
			// written forms therefore share one reading string in this list.
			await AddAudioFileToWord("午", "ご", "N5", "00025").ConfigureAwait(false);
			await AddAudioFileToWord("年", "とし", "N5", "00026").ConfigureAwait(false);
			await AddAudioFileToWord("今", "いま", "N5", "00027").ConfigureAwait(false);
			// A kana prefix in the written form becomes its own segment. たった.いま keeps the leading
			// たった apart from the reading of 今, which is いま at id 00027.
			await AddAudioFileToWord("たった今", "たった.いま", "N5", "00028").ConfigureAwait(false);

			// 今日 gets the reading きょう with no dot, while 今週 two lines below splits into こん.しゅう. A
			// two-character written form can therefore have a reading with only one segment. Code
			// that reads these strings cannot assume one segment per kanji.
			await AddAudioFileToWord("今日", "きょう", "N5", "00029").ConfigureAwait(false);
			// 今年 likewise gets one unsplit segment, ことし. In the same group 今月 is given as こん.げつ,
			// with a dot.
			await AddAudioFileToWord("今年", "ことし", "N5", "00030").ConfigureAwait(false);
			await AddAudioFileToWord("今週", "こん.しゅう", "N5", "00031").ConfigureAwait(false);
			await AddAudioFileToWord("今月", "こん.げつ", "N5", "00032").ConfigureAwait(false);
			await AddAudioFileToWord("木", "き", "N5", "00033").ConfigureAwait(false);
			await AddAudioFileToWord("田", "た", "N5", "00034").ConfigureAwait(false);
			await AddAudioFileToWord("力", "ちから", "N5", "00035").ConfigureAwait(false);
			await AddAudioFileToWord("前", "まえ", "N5", "00036").ConfigureAwait(false);
			// 午前 and, further on, 午後 (ご.ご) and 先週 (せん.しゅう) show the usual two-segment compound.
			// Each character gets its own segment, separated by one dot.
			await AddAudioFileToWord("午前", "ご.ぜん", "N5", "00037").ConfigureAwait(false);

			await AddAudioFileToWord("後", "あと", "N5", "00038").ConfigureAwait(false);
			// When the written form ends in kana, that kana follows the last dot. For example, 後ろ
			// becomes うし.ろ, so the final segment ろ matches the trailing kana of the written form.
			await AddAudioFileToWord("後ろ", "うし.ろ", "N5", "00039").ConfigureAwait(false);
			await AddAudioFileToWord("午後", "ご.ご", "N5", "00040").ConfigureAwait(false);
			await AddAudioFileToWord("先", "さき", "N5", "00041").ConfigureAwait(false);
			await AddAudioFileToWord("先週", "せん.しゅう", "N5", "00042").ConfigureAwait(false);
			await AddAudioFileToWord("先月", "せん.げつ", "N5", "00043").ConfigureAwait(false);
			// Verbs follow the same pattern. 来る becomes く.る, with the kana ending る after the dot.
			// In contrast, 来年, 来週 and 来月 on the next lines take らい for the same first character.
			await AddAudioFileToWord("来る", "く.る", "N5", "00044").ConfigureAwait(false);
			await AddAudioFileToWord("来年", "らい.ねん", "N5", "00045").ConfigureAwait(false);
			await AddAudioFileToWord("来週", "らい.しゅう", "N5", "00046").ConfigureAwait(false);
			await AddAudioFileToWord("来月", "らい.げつ", "N5", "00047").ConfigureAwait(false);

			await AddAudioFileToWord("男", "おとこ", "N5", "00048").ConfigureAwait(false);
			// Phrases with a particle get one segment per part. 男の人 has three segments, おとこ, の and
			// ひと, and 男の子 and 女の子 in this group do the same.
			await AddAudioFileToWord("男の人", "おとこ.の.ひと", "N5", "00049").ConfigureAwait(false);
			await AddAudioFileToWord("女", "おんな", "N5", "00050").ConfigureAwait(false);
			await AddAudioFileToWord("女の人", "おんな.の.ひと", "N5", "00051").ConfigureAwait(false);
			await AddAudioFileToWord("子", "こ", "N5", "00052").ConfigureAwait(false);
			await AddAudioFileToWord("男の子", "おとこ.の.こ", "N5", "00053").ConfigureAwait(false);
			await AddAudioFileToWord("女の子", "おんな.の.こ", "N5", "00054").ConfigureAwait(false);
			await AddAudioFileToWord("父", "ちち", "N5", "00055").ConfigureAwait(false);
			// Honorific prefixes and suffixes each get a separate segment. お父さん becomes お.とう.さん,
			// so a three-part reading results from one kanji wrapped in kana.
			await AddAudioFileToWord("お父さん", "お.とう.さん", "N5", "00056").ConfigureAwait(false);
			await AddAudioFileToWord("火", "ひ", "N5", "00057").ConfigureAwait(false);

			await AddAudioFileToWord("水", "みず", "N5", "00058").ConfigureAwait(false);
			await AddAudioFileToWord("お金", "お.かね", "N5", "00059").ConfigureAwait(false);
			await AddAudioFileToWord("本", "ほん", "N5", "00060").ConfigureAwait(false);
			// 日本 is given as にほん with no dot, and 日本人 on the next line and 日本語 at id 00116 are
			// also unsplit. Most other two- and three-character compounds in the list carry dots.
			await AddAudioFileToWord("日本", "にほん", "N5", "00061").ConfigureAwait(false);
			await AddAudioFileToWord("日本人", "にほんじん", "N5", "00062").ConfigureAwait(false);
			await AddAudioFileToWord("川", "かわ", "N5", "00063").ConfigureAwait(false);
			await AddAudioFileToWord("山", "やま", "N5", "00064").ConfigureAwait(false);
			await AddAudioFileToWord("雨", "あめ", "N5", "00065").ConfigureAwait(false);
			await AddAudioFileToWord("花", "はな", "N5", "00066").ConfigureAwait(false);
			await AddAudioFileToWord("花火", "はな.び", "N5", "00067").ConfigureAwait(false);

			await AddAudioFileToWord("耳", "みみ", "N5", "00068").ConfigureAwait(false);
			await AddAudioFileToWord("手", "て", "N5", "00069").ConfigureAwait(false);
			await AddAudioFileToWord("足", "あし", "N5", "00070").ConfigureAwait(false);
			await AddAudioFileToWord("目", "め", "N5", "00071").ConfigureAwait(false);
			await AddAudioFileToWord("北", "きた", "N5", "00072").ConfigureAwait(false);
			await AddAudioFileToWord("南", "みなみ", "N5", "00073").ConfigureAwait(false);
			await AddAudioFileToWord("東", "ひがし", "N5", "00074").ConfigureAwait(false);
			await AddAudioFileToWord("西", "にし", "N5", "00075").ConfigureAwait(false);
			await AddAudioFileToWord("上", "うえ", "N5", "00076").ConfigureAwait(false);
			// 上げる becomes あ.げる. The reading of 上 here differs from the うえ passed for the bare
			// character one line above.
			await AddAudioFileToWord("上げる", "あ.げる", "N5", "00077").ConfigureAwait(false);

			await AddAudioFileToWord("上手", "じょう.ず", "N5", "00078").ConfigureAwait(false);
			await AddAudioFileToWord("下", "した", "N5", "00079").ConfigureAwait(false);
			// 下ろす is given お.ろす. The same segments appear again inside the longer phrase お金を下ろす at
			// id 00624.
			await AddAudioFileToWord("下ろす", "お.ろす", "N5", "00080").ConfigureAwait(false);
			// 下手 is one unsplit segment, へた. Its counterpart 上手 three lines above is split into
			// じょう.ず, so similar pairs do not share a segmentation rule.
			await AddAudioFileToWord("下手", "へた", "N5", "00081").ConfigureAwait(false);
			await AddAudioFileToWord("中", "なか", "N5", "00082").ConfigureAwait(false);
			await AddAudioFileToWord("右", "みぎ", "N5", "00083").ConfigureAwait(false);
			await AddAudioFileToWord("左", "ひだり", "N5", "00084").ConfigureAwait(false);
			await AddAudioFileToWord("私", "わたし", "N5", "00085").ConfigureAwait(false);
			await AddAudioFileToWord("半", "はん", "N5", "00086").ConfigureAwait(false);
			await AddAudioFileToWord("母", "はは", "N5", "00087").ConfigureAwait(false);
			await AddAudioFileToWord("お母さん", "お.かあ.さん", "N5", "00088").ConfigureAwait(false);
			await AddAudioFileToWord("毎", "まい", "N5", "00089").ConfigureAwait(false);
			await AddAudioFileToWord("毎日", "まい.にち", "N5", "00090").ConfigureAwait(false);
			// 何 alone is given なん, but 何か on the next line starts with なに. A reading for a
			// compound cannot be built by joining the readings of its single characters.
			await AddAudioFileToWord("何", "なん", "N5", "00091").ConfigureAwait(false);
			await AddAudioFileToWord("何か", "なに.か", "N5", "00092").ConfigureAwait(false);
			await AddAudioFileToWord("何人", "なん.にん", "N5", "00093").ConfigureAwait(false);
			await AddAudioFileToWord("何月", "なん.がつ", "N5", "00094").ConfigureAwait(false);
			await AddAudioFileToWord("何時", "なん.じ", "N5", "00095").ConfigureAwait(false);
			// 何分 uses ぶん, while 分 alone at id 00020 uses ふん. The minute counters at ids 00216 to
			// 00225 switch among ふん and ぷん as well.
			await AddAudioFileToWord("何分", "なん.ぶん", "N5", "00096").ConfigureAwait(false);
			await AddAudioFileToWord("何本", "なん.ほん", "N5", "00097").ConfigureAwait(false);
			await AddAudioFileToWord("何日", "なん.にち", "N5", "00098").ConfigureAwait(false);
			await AddAudioFileToWord("友", "とも", "N5", "00099").ConfigureAwait(false);
			// 気 shares the reading き with 木 at id 00033. It also recurs as the second segment in
			// 天気, 電気 and 元気 further down.
			await AddAudioFileToWord("気", "き", "N5", "00100").ConfigureAwait(false);
			await AddAudioFileToWord("生まれる", "う.まれる", "N5", "00101").ConfigureAwait(false);
			await AddAudioFileToWord("先生", "せん.せい", "N5", "00102").ConfigureAwait(false);
			await AddAudioFileToWord("魚", "さかな", "N5", "00103").ConfigureAwait(false);
			await AddAudioFileToWord("大きい", "おお.きい", "N5", "00104").ConfigureAwait(false);

			// 大人 is another two-character form with an unsplit reading, おとな. 大きい just above splits
			// as おお.きい.
			await AddAudioFileToWord("大人", "おとな", "N5", "00105").ConfigureAwait(false);
			await AddAudioFileToWord("天", "てん", "N5", "00106").ConfigureAwait(false);
			// A kana tail after a kanji is kept as its own segment. 天ぷら becomes てん.ぷら.
			await AddAudioFileToWord("天ぷら", "てん.ぷら", "N5", "00107").ConfigureAwait(false);
			await AddAudioFileToWord("天気", "てん.き", "N5", "00108").ConfigureAwait(false);
			await AddAudioFileToWord("空", "そら", "N5", "00109").ConfigureAwait(false);
			await AddAudioFileToWord("電", "でん", "N5", "00110").ConfigureAwait(false);
			await AddAudioFileToWord("電気", "でん.き", "N5", "00111").ConfigureAwait(false);
			await AddAudioFileToWord("車", "くるま", "N5", "00112").ConfigureAwait(false);
			await AddAudioFileToWord("電車", "でん.しゃ", "N5", "00113").ConfigureAwait(false);
			await AddAudioFileToWord("言う", "い.う", "N5", "00114").ConfigureAwait(false);

			await AddAudioFileToWord("語", "ご", "N5", "00115").ConfigureAwait(false);
			await AddAudioFileToWord("日本語", "にほんご", "N5", "00116").ConfigureAwait(false);
			await AddAudioFileToWord("名", "な", "N5", "00117").ConfigureAwait(false);
			await AddAudioFileToWord("お名前", "お.な.まえ", "N5", "00118").ConfigureAwait(false);
			await AddAudioFileToWord("店", "みせ", "N5", "00119").ConfigureAwait(false);
			await AddAudioFileToWord("馬", "うま", "N5", "00120").ConfigureAwait(false);
			await AddAudioFileToWord("駅", "えき", "N5", "00121").ConfigureAwait(false);
			await AddAudioFileToWord("道", "みち", "N5", "00122").ConfigureAwait(false);
			await AddAudioFileToWord("社", "しゃ", "N5", "00123").ConfigureAwait(false);
			await AddAudioFileToWord("国", "くに", "N5", "00124").ConfigureAwait(false);

			await AddAudioFileToWord("中国", "ちゅう.ごく", "N5", "00125").ConfigureAwait(false);
			await AddAudioFileToWord("外", "そと", "N5", "00126").ConfigureAwait(false);
			await AddAudioFileToWord("外国", "がい.こく", "N5", "00127").ConfigureAwait(false);
			await AddAudioFileToWord("学", "がく", "N5", "00128").ConfigureAwait(false);
			await AddAudioFileToWord("学生", "がく.せい", "N5", "00129").ConfigureAwait(false);
			await AddAudioFileToWord("大学", "だい.がく", "N5", "00130").ConfigureAwait(false);
			await AddAudioFileToWord("校", "こう", "N5", "00131").ConfigureAwait(false);
			// A small っ stays at the end of the segment it closes. 学校 becomes がっ.こう, and 中学校 on
			// the next line keeps the same segment inside ちゅう.がっ.こう.
			await AddAudioFileToWord("学校", "がっ.こう", "N5", "00132").ConfigureAwait(false);
			await AddAudioFileToWord("中学校", "ちゅう.がっ.こう", "N5", "00133").ConfigureAwait(false);
			await AddAudioFileToWord("入る", "はい.る", "N5", "00134").ConfigureAwait(false);

			// 入れる (い.れる) and 入る (はい.る, id 00134) begin with the same character but take different
			// first segments.
			await AddAudioFileToWord("入れる", "い.れる", "N5", "00135").ConfigureAwait(false);
			await AddAudioFileToWord("見る", "み.る", "N5", "00136").ConfigureAwait(false);
			await AddAudioFileToWord("見せる", "み.せる", "N5", "00137").ConfigureAwait(false);
			// This group holds only four calls, ids 00135 to 00138. Group size varies through the
			// list and has no effect on what runs.
			await AddAudioFileToWord("門", "もん", "N5", "00138").ConfigureAwait(false);

			await AddAudioFileToWord("間", "あいだ", "N5", "00139").ConfigureAwait(false);
			await AddAudioFileToWord("時間", "じ.かん", "N5", "00140").ConfigureAwait(false);
			await AddAudioFileToWord("週間", "しゅう.かん", "N5", "00141").ConfigureAwait(false);
			await AddAudioFileToWord("何時間", "なん.じ.かん", "N5", "00142").ConfigureAwait(false);
			await AddAudioFileToWord("聞く", "き.く", "N5", "00143").ConfigureAwait(false);
			await AddAudioFileToWord("書く", "か.く", "N5", "00144").ConfigureAwait(false);

			await AddAudioFileToWord("読む", "よ.む", "N5", "00145").ConfigureAwait(false);
			// 舌 is passed with した, the same reading string as 下 at id 00079.
			await AddAudioFileToWord("舌", "した", "N5", "00146").ConfigureAwait(false);
			await AddAudioFileToWord("話す", "はな.す", "N5", "00147").ConfigureAwait(false);
			await AddAudioFileToWord("電話", "でん.わ", "N5", "00148").ConfigureAwait(false);
			await AddAudioFileToWord("買う", "か.う", "N5", "00149").ConfigureAwait(false);
			await AddAudioFileToWord("行く", "い.く", "N5", "00150").ConfigureAwait(false);
			await AddAudioFileToWord("出る", "で.る", "N5", "00151").ConfigureAwait(false);
			await AddAudioFileToWord("出す", "だ.す", "N5", "00152").ConfigureAwait(false);
			// 出かける becomes で.かける, so the whole kana tail stays in one final segment, however many
			// kana it has.
			await AddAudioFileToWord("出かける", "で.かける", "N5", "00153").ConfigureAwait(false);
			await AddAudioFileToWord("休み", "やす.み", "N5", "00154").ConfigureAwait(false);

			await AddAudioFileToWord("休む", "やす.む", "N5", "00155").ConfigureAwait(false);
			await AddAudioFileToWord("食べる", "た.べる", "N5", "00156").ConfigureAwait(false);
			await AddAudioFileToWord("飲む", "の.む", "N5", "00157").ConfigureAwait(false);
			await AddAudioFileToWord("立つ", "た.つ", "N5", "00158").ConfigureAwait(false);
			await AddAudioFileToWord("会う", "あ.う", "N5", "00159").ConfigureAwait(false);
			await AddAudioFileToWord("会社", "かい.しゃ", "N5", "00160").ConfigureAwait(false);
			await AddAudioFileToWord("多い", "おお.い", "N5", "00161").ConfigureAwait(false);
			// 多分 becomes た.ぶん. Its first segment differs from the おお of 多い one line above.
			await AddAudioFileToWord("多分", "た.ぶん", "N5", "00162").ConfigureAwait(false);
			await AddAudioFileToWord("小さい", "ちい.さい", "N5", "00163").ConfigureAwait(false);
			await AddAudioFileToWord("小学校", "しょう.がっ.こう", "N5", "00164").ConfigureAwait(false);

			await AddAudioFileToWord("少し", "すこ.し", "N5", "00165").ConfigureAwait(false);
			await AddAudioFileToWord("少ない", "すく.ない", "N5", "00166").ConfigureAwait(false);
			await AddAudioFileToWord("古い", "ふる.い", "N5", "00167").ConfigureAwait(false);
			await AddAudioFileToWord("辛い", "から.い", "N5", "00168").ConfigureAwait(false);
			await AddAudioFileToWord("新しい", "あたら.しい", "N5", "00169").ConfigureAwait(false);
			await AddAudioFileToWord("新聞", "しん.ぶん", "N5", "00170").ConfigureAwait(false);
			await AddAudioFileToWord("安い", "やす.い", "N5", "00171").ConfigureAwait(false);
			await AddAudioFileToWord("高い", "たか.い", "N5", "00172").ConfigureAwait(false);
			await AddAudioFileToWord("高校", "こう.こう", "N5", "00173").ConfigureAwait(false);
			await AddAudioFileToWord("長い", "なが.い", "N5", "00174").ConfigureAwait(false);

			await AddAudioFileToWord("円", "えん", "N5", "00175").ConfigureAwait(false);
			// Counter forms for one to nine follow, ids 00176 to 00184. Each reading ends in a
			// separate つ segment, with small っ kept inside the first segment where it occurs.
			await AddAudioFileToWord("一つ", "ひと.つ", "N5", "00176").ConfigureAwait(false);
			await AddAudioFileToWord("二つ", "ふた.つ", "N5", "00177").ConfigureAwait(false);
			await AddAudioFileToWord("三つ", "みっ.つ", "N5", "00178").ConfigureAwait(false);
			await AddAudioFileToWord("四つ", "よっ.つ", "N5", "00179").ConfigureAwait(false);
			await AddAudioFileToWord("五つ", "いつ.つ", "N5", "00180").ConfigureAwait(false);
			await AddAudioFileToWord("六つ", "むっ.つ", "N5", "00181").ConfigureAwait(false);
			await AddAudioFileToWord("七つ", "なな.つ", "N5", "00182").ConfigureAwait(false);
			await AddAudioFileToWord("八つ", "やっ.つ", "N5", "00183").ConfigureAwait(false);
			await AddAudioFileToWord("九つ", "ここの.つ", "N5", "00184").ConfigureAwait(false);
			// The count of ten is passed as the bare written form 十 with the reading とお. This is
			// the second entry whose written form is 十; its id 00185 and reading differ from the
			// entry at 00010.
			await AddAudioFileToWord("十", "とお", "N5", "00185").ConfigureAwait(false);
			// Day-of-month forms fill ids 00186 to 00205. 一日 and 二日 are unsplit (ついたち, ふつか), while
			// 三日 onward split into two segments.
			await AddAudioFileToWord("一日", "ついたち", "N5", "00186").ConfigureAwait(false);
			await AddAudioFileToWord("二日", "ふつか", "N5", "00187").ConfigureAwait(false);
			await AddAudioFileToWord("三日", "みっ.か", "N5", "00188").ConfigureAwait(false);
			await AddAudioFileToWord("四日", "よっ.か", "N5", "00189").ConfigureAwait(false);
			await AddAudioFileToWord("五日", "いつ.か", "N5", "00190").ConfigureAwait(false);
			await AddAudioFileToWord("六日", "むい.か", "N5", "00191").ConfigureAwait(false);
			await AddAudioFileToWord("七日", "なの.か", "N5", "00192").ConfigureAwait(false);
			await AddAudioFileToWord("八日", "よう.か", "N5", "00193").ConfigureAwait(false);
			await AddAudioFileToWord("九日", "ここの.か", "N5", "00194").ConfigureAwait(false);

			// 十日 becomes とお.か, reusing the とお reading of the 十 entry at id 00185 rather than じゅう.
			await AddAudioFileToWord("十日", "とお.か", "N5", "00195").ConfigureAwait(false);
			await AddAudioFileToWord("十一日", "じゅう.いち.にち", "N5", "00196").ConfigureAwait(false);
			await AddAudioFileToWord("十二日", "じゅう.に.にち", "N5", "00197").ConfigureAwait(false);
			await AddAudioFileToWord("十三日", "じゅう.さん.にち", "N5", "00198").ConfigureAwait(false);
			// 十四日 ends in か (じゅう.よっ.か), while the days around it end in にち. The last segment
			// therefore depends on the whole number, not on 日 alone.
			await AddAudioFileToWord("十四日", "じゅう.よっ.か", "N5", "00199").ConfigureAwait(false);
			await AddAudioFileToWord("十五日", "じゅう.ご.にち", "N5", "00200").ConfigureAwait(false);
			await AddAudioFileToWord("十六日", "じゅう.ろく.にち", "N5", "00201").ConfigureAwait(false);
			await AddAudioFileToWord("十七日", "じゅう.しち.にち", "N5", "00202").ConfigureAwait(false);
			await AddAudioFileToWord("十八日", "じゅう.はち.にち", "N5", "00203").ConfigureAwait(false);
			await AddAudioFileToWord("十九日", "じゅう.く.にち", "N5", "00204").ConfigureAwait(false);
			// 二十日 is given as one segment, はつか, although its written form has three characters.
			await AddAudioFileToWord("二十日", "はつか", "N5", "00205").ConfigureAwait(false);
			// Counts of people fill ids 00206 to 00215. 一人 and 二人 end in り, and three to ten end
			// in にん.
			await AddAudioFileToWord("一人", "ひと.り", "N5", "00206").ConfigureAwait(false);
			await AddAudioFileToWord("二人", "ふた.り", "N5", "00207").ConfigureAwait(false);
			await AddAudioFileToWord("三人", "さん.にん", "N5", "00208").ConfigureAwait(false);
			// 四人 takes よ as its first segment, unlike 四 alone at id 00004, which is よん.
			await AddAudioFileToWord("四人", "よ.にん", "N5", "00209").ConfigureAwait(false);
			await AddAudioFileToWord("五人", "ご.にん", "N5", "00210").ConfigureAwait(false);
			await AddAudioFileToWord("六人", "ろく.にん", "N5", "00211").ConfigureAwait(false);
			await AddAudioFileToWord("七人", "しち.にん", "N5", "00212").ConfigureAwait(false);
			await AddAudioFileToWord("八人", "はち.にん", "N5", "00213").ConfigureAwait(false);
			await AddAudioFileToWord("九人", "く.にん", "N5", "00214").ConfigureAwait(false);
			await AddAudioFileToWord("十人", "じゅう.にん", "N5", "00215").ConfigureAwait(false);

			// Minutes fill ids 00216 to 00225. The second segment alternates between ぷん and ふん,
			// and some first segments end in small っ, such as いっ, ろっ, はっ and じゅっ.
			await AddAudioFileToWord("一分", "いっ.ぷん", "N5", "00216").ConfigureAwait(false);
			await AddAudioFileToWord("二分", "に.ふん", "N5", "00217").ConfigureAwait(false);
			await AddAudioFileToWord("三分", "さん.ぷん", "N5", "00218").ConfigureAwait(false);
			await AddAudioFileToWord("四分", "よん.ぷん", "N5", "00219").ConfigureAwait(false);
			await AddAudioFileToWord("五分", "ご.ふん", "N5", "00220").ConfigureAwait(false);
			await AddAudioFileToWord("六分", "ろっ.ぷん", "N5", "00221").ConfigureAwait(false);
			await AddAudioFileToWord("七分", "なな.ふん", "N5", "00222").ConfigureAwait(false);
			await AddAudioFileToWord("八分", "はっ.ぷん", "N5", "00223").ConfigureAwait(false);
			await AddAudioFileToWord("九分", "きゅう.ふん", "N5", "00224").ConfigureAwait(false);
			// The written form 十分 returns at id 00602 with reading じゅう.ぶん and label N4. The same
			// characters therefore appear under both labels with different readings.
			await AddAudioFileToWord("十分", "じゅっ.ぷん", "N5", "00225").ConfigureAwait(false);

			// Hours fill ids 00226 to 00237. 四時 takes よ and 九時 takes く, each differing from the
			// bare numbers at the top of the list.
			await AddAudioFileToWord("一時", "いち.じ", "N5", "00226").ConfigureAwait(false);
			await AddAudioFileToWord("二時", "に.じ", "N5", "00227").ConfigureAwait(false);
			await AddAudioFileToWord("三時", "さん.じ", "N5", "00228").ConfigureAwait(false);
			await AddAudioFileToWord("四時", "よ.じ", "N5", "00229").ConfigureAwait(false);
			await AddAudioFileToWord("五時", "ご.じ", "N5", "00230").ConfigureAwait(false);
			await AddAudioFileToWord("六時", "ろく.じ", "N5", "00231").ConfigureAwait(false);
			await AddAudioFileToWord("七時", "しち.じ", "N5", "00232").ConfigureAwait(false);
			await AddAudioFileToWord("八時", "はち.じ", "N5", "00233").ConfigureAwait(false);
			await AddAudioFileToWord("九時", "く.じ", "N5", "00234").ConfigureAwait(false);
			await AddAudioFileToWord("十時", "じゅう.じ", "N5", "00235").ConfigureAwait(false);
			await AddAudioFileToWord("十一時", "じゅう.いち.じ", "N5", "00236").ConfigureAwait(false);
			await AddAudioFileToWord("十二時", "じゅう.に.じ", "N5", "00237").ConfigureAwait(false);

			// Months fill ids 00238 to 00249. 四月 starts with し, and 九月 starts with く.
			await AddAudioFileToWord("一月", "いち.がつ", "N5", "00238").ConfigureAwait(false);
			await AddAudioFileToWord("二月", "に.がつ", "N5", "00239").ConfigureAwait(false);
			await AddAudioFileToWord("三月", "さん.がつ", "N5", "00240").ConfigureAwait(false);
			await AddAudioFileToWord("四月", "し.がつ", "N5", "00241").ConfigureAwait(false);
			await AddAudioFileToWord("五月", "ご.がつ", "N5", "00242").ConfigureAwait(false);
			await AddAudioFileToWord("六月", "ろく.がつ", "N5", "00243").ConfigureAwait(false);
			await AddAudioFileToWord("七月", "しち.がつ", "N5", "00244").ConfigureAwait(false);
			await AddAudioFileToWord("八月", "はち.がつ", "N5", "00245").ConfigureAwait(false);
			await AddAudioFileToWord("九月", "く.がつ", "N5", "00246").ConfigureAwait(false);
			await AddAudioFileToWord("十月", "じゅう.がつ", "N5", "00247").ConfigureAwait(false);
			await AddAudioFileToWord("十一月", "じゅう.いち.がつ", "N5", "00248").ConfigureAwait(false);
			await AddAudioFileToWord("十二月", "じゅう.に.がつ", "N5", "00249").ConfigureAwait(false);

			// The 本 counter fills ids 00250 to 00259. Its second segment varies among ほん, ぽん and
			// ぼん.
			await AddAudioFileToWord("一本", "いっ.ぽん", "N5", "00250").ConfigureAwait(false);
			await AddAudioFileToWord("二本", "に.ほん", "N5", "00251").ConfigureAwait(false);
			await AddAudioFileToWord("三本", "さん.ぼん", "N5", "00252").ConfigureAwait(false);
			await AddAudioFileToWord("四本", "よん.ほん", "N5", "00253").ConfigureAwait(false);
			await AddAudioFileToWord("五本", "ご.ほん", "N5", "00254").ConfigureAwait(false);
			await AddAudioFileToWord("六本", "ろっ.ぽん", "N5", "00255").ConfigureAwait(false);
			await AddAudioFileToWord("七本", "なな.ほん", "N5", "00256").ConfigureAwait(false);
			await AddAudioFileToWord("八本", "はっ.ぽん", "N5", "00257").ConfigureAwait(false);
			await AddAudioFileToWord("九本", "きゅう.ほん", "N5", "00258").ConfigureAwait(false);
			await AddAudioFileToWord("十本", "じゅっ.ぽん", "N5", "00259").ConfigureAwait(false);

			// These two calls, ids 00260 and 00261, are the last to pass "N5".
			await AddAudioFileToWord("一つ目", "ひと.つ.め", "N5", "00260").ConfigureAwait(false);
			await AddAudioFileToWord("二つ目", "ふた.つ.め", "N5", "00261").ConfigureAwait(false);


			// From here on every call passes "N4", and the ids continue from 00262 instead of
			// restarting. The id sequence is shared across both labels, not counted per label.
			// Because each id is a literal string, a new entry needs its id written by hand.
			await AddAudioFileToWord("明るい", "あか.るい", "N4", "00262").ConfigureAwait(false);
			// 明日 (あした) and 明後日 (あさって) on the next line are unsplit readings. 明るい just above splits
			// into あか.るい.
			await AddAudioFileToWord("明日", "あした", "N4", "00263").ConfigureAwait(false);
			await AddAudioFileToWord("明後日", "あさって", "N4", "00264").ConfigureAwait(false);
			await AddAudioFileToWord("朝", "あさ", "N4", "00265").ConfigureAwait(false);
			await AddAudioFileToWord("毎朝", "まい.あさ", "N4", "00266").ConfigureAwait(false);
			// 今朝 is given as the unsplit けさ, while 毎朝 on the line before splits into まい.あさ.
			await AddAudioFileToWord("今朝", "けさ", "N4", "00267").ConfigureAwait(false);
			await AddAudioFileToWord("曜", "よう", "N4", "00268").ConfigureAwait(false);
			// Days of the week fill ids 00269 to 00276. Each has three segments, with よう in the
			// middle and び last.
			await AddAudioFileToWord("日曜日", "にち.よう.び", "N4", "00269").ConfigureAwait(false);
			await AddAudioFileToWord("月曜日", "げつ.よう.び", "N4", "00270").ConfigureAwait(false);
			await AddAudioFileToWord("火曜日", "か.よう.び", "N4", "00271").ConfigureAwait(false);

			await AddAudioFileToWord("水曜日", "すい.よう.び", "N4", "00272").ConfigureAwait(false);
			await AddAudioFileToWord("木曜日", "もく.よう.び", "N4", "00273").ConfigureAwait(false);
			await AddAudioFileToWord("金曜日", "きん.よう.び", "N4", "00274").ConfigureAwait(false);
			await AddAudioFileToWord("土曜日", "ど.よう.び", "N4", "00275").ConfigureAwait(false);
			await AddAudioFileToWord("何曜日", "なん.よう.び", "N4", "00276").ConfigureAwait(false);

			await AddAudioFileToWord("昼", "ひる", "N4", "00277").ConfigureAwait(false);
			await AddAudioFileToWord("昼間", "ひる.ま", "N4", "00278").ConfigureAwait(false);
			await AddAudioFileToWord("昼休み", "ひる.やす.み", "N4", "00279").ConfigureAwait(false);
			await AddAudioFileToWord("夜", "よる", "N4", "00280").ConfigureAwait(false);
			// 夜中 starts with よ, though 夜 alone on the line before is よる.
			await AddAudioFileToWord("夜中", "よ.なか", "N4", "00281").ConfigureAwait(false);
			await AddAudioFileToWord("今夜", "こん.や", "N4", "00282").ConfigureAwait(false);
			// Katakana may appear in both the written form and the reading. 夜行バス keeps バス as its
			// last segment, unchanged.
			await AddAudioFileToWord("夜行バス", "や.こう.バス", "N4", "00283").ConfigureAwait(false);
			await AddAudioFileToWord("夕べ", "ゆう.べ", "N4", "00284").ConfigureAwait(false);
			await AddAudioFileToWord("去る", "さ.る", "N4", "00285").ConfigureAwait(false);
			await AddAudioFileToWord("去年", "きょ.ねん", "N4", "00286").ConfigureAwait(false);

			await AddAudioFileToWord("度", "ど", "N4", "00287").ConfigureAwait(false);
			await AddAudioFileToWord("今度", "こん.ど", "N4", "00288").ConfigureAwait(false);
			await AddAudioFileToWord("一度", "いち.ど", "N4", "00289").ConfigureAwait(false);
			await AddAudioFileToWord("一度も", "いち.ど.も", "N4", "00290").ConfigureAwait(false);
			await AddAudioFileToWord("春", "はる", "N4", "00291").ConfigureAwait(false);
			await AddAudioFileToWord("夏", "なつ", "N4", "00292").ConfigureAwait(false);
			await AddAudioFileToWord("秋", "あき", "N4", "00293").ConfigureAwait(false);
			await AddAudioFileToWord("冬", "ふゆ", "N4", "00294").ConfigureAwait(false);
			await AddAudioFileToWord("色", "いろ", "N4", "00295").ConfigureAwait(false);
			await AddAudioFileToWord("赤い", "あか.い", "N4", "00296").ConfigureAwait(false);

			await AddAudioFileToWord("赤ちゃん", "あか.ちゃん", "N4", "00297").ConfigureAwait(false);
			await AddAudioFileToWord("青い", "あお.い", "N4", "00298").ConfigureAwait(false);
			await AddAudioFileToWord("青空", "あお.ぞら", "N4", "00299").ConfigureAwait(false);
			await AddAudioFileToWord("黒い", "くろ.い", "N4", "00300").ConfigureAwait(false);
			await AddAudioFileToWord("家", "いえ", "N4", "00301").ConfigureAwait(false);
			await AddAudioFileToWord("族", "ぞく", "N4", "00302").ConfigureAwait(false);
			// 家族 starts with か, while 家 alone two lines up is いえ and 族 alone is ぞく.
			await AddAudioFileToWord("家族", "か.ぞく", "N4", "00303").ConfigureAwait(false);
			await AddAudioFileToWord("親", "おや", "N4", "00304").ConfigureAwait(false);
			await AddAudioFileToWord("親友", "しん.ゆう", "N4", "00305").ConfigureAwait(false);
			await AddAudioFileToWord("姉", "あね", "N4", "00306").ConfigureAwait(false);

			// お姉さん and お兄さん two lines down follow the same prefix-stem-suffix pattern as お父さん.
			// Each is split into three segments.
			await AddAudioFileToWord("お姉さん", "お.ねえ.さん", "N4", "00307").ConfigureAwait(false);
			await AddAudioFileToWord("兄", "あに", "N4", "00308").ConfigureAwait(false);
			await AddAudioFileToWord("お兄さん", "お.にい.さん", "N4", "00309").ConfigureAwait(false);
			await AddAudioFileToWord("弟", "おとうと", "N4", "00310").ConfigureAwait(false);
			// 弟さん is given おとうと.さん, so the suffix さん is a separate segment even without an
			// honorific prefix.
			await AddAudioFileToWord("弟さん", "おとうと.さん", "N4", "00311").ConfigureAwait(false);
			await AddAudioFileToWord("兄弟", "きょう.だい", "N4", "00312").ConfigureAwait(false);

			await AddAudioFileToWord("妹", "いもうと", "N4", "00313").ConfigureAwait(false);
			await AddAudioFileToWord("妹さん", "いもうと.さん", "N4", "00314").ConfigureAwait(false);
			await AddAudioFileToWord("主", "しゅ", "N4", "00315").ConfigureAwait(false);
			// ご主人 puts the prefix ご in its own segment, giving ご.しゅ.じん.
			await AddAudioFileToWord("ご主人", "ご.しゅ.じん", "N4", "00316").ConfigureAwait(false);
			await AddAudioFileToWord("体", "からだ", "N4", "00317").ConfigureAwait(false);
			await AddAudioFileToWord("心", "こころ", "N4", "00318").ConfigureAwait(false);
			await AddAudioFileToWord("安心", "あん.しん", "N4", "00319").ConfigureAwait(false);
			await AddAudioFileToWord("風", "かぜ", "N4", "00320").ConfigureAwait(false);
			await AddAudioFileToWord("海", "うみ", "N4", "00321").ConfigureAwait(false);
			await AddAudioFileToWord("海外", "かい.がい", "N4", "00322").ConfigureAwait(false);

			// 北海道 becomes ほっ.かい.どう, with the small っ closing the first segment.
			await AddAudioFileToWord("北海道", "ほっ.かい.どう", "N4", "00323").ConfigureAwait(false);
			await AddAudioFileToWord("銀", "ぎん", "N4", "00324").ConfigureAwait(false);
			await AddAudioFileToWord("銀行", "ぎん.こう", "N4", "00325").ConfigureAwait(false);
			await AddAudioFileToWord("肉", "にく", "N4", "00326").ConfigureAwait(false);
			await AddAudioFileToWord("牛", "うし", "N4", "00327").ConfigureAwait(false);
			await AddAudioFileToWord("牛肉", "ぎゅう.にく", "N4", "00328").ConfigureAwait(false);
			await AddAudioFileToWord("鳥", "とり", "N4", "00329").ConfigureAwait(false);
			await AddAudioFileToWord("鳥肉", "とり.にく", "N4", "00330").ConfigureAwait(false);
			// お茶 is お.ちゃ, while 茶道 on the next line starts with さ. The reading of 茶 differs
			// between the two entries.
			await AddAudioFileToWord("お茶", "お.ちゃ", "N4", "00331").ConfigureAwait(false);
			await AddAudioFileToWord("茶道", "さ.どう", "N4", "00332").ConfigureAwait(false);

			await AddAudioFileToWord("味", "あじ", "N4", "00333").ConfigureAwait(false);
			await AddAudioFileToWord("ご飯", "ご.はん", "N4", "00334").ConfigureAwait(false);
			// 朝ご飯 has three segments, and the prefix ご stays separate inside the compound.
			await AddAudioFileToWord("朝ご飯", "あさ.ご.はん", "N4", "00335").ConfigureAwait(false);
			await AddAudioFileToWord("昼ご飯", "ひる.ご.はん", "N4", "00336").ConfigureAwait(false);
			await AddAudioFileToWord("室", "しつ", "N4", "00337").ConfigureAwait(false);
			// 通り and 通る two lines later both start with とお, while 通う between them starts with かよ.
			await AddAudioFileToWord("通り", "とお.り", "N4", "00338").ConfigureAwait(false);
			await AddAudioFileToWord("通う", "かよ.う", "N4", "00339").ConfigureAwait(false);
			await AddAudioFileToWord("通る", "とお.る", "N4", "00340").ConfigureAwait(false);
			// 員 shares the reading いん with 院 at id 00369.
			await AddAudioFileToWord("員", "いん", "N4", "00341").ConfigureAwait(false);
			await AddAudioFileToWord("店員", "てん.いん", "N4", "00342").ConfigureAwait(false);

			await AddAudioFileToWord("駅員", "えき.いん", "N4", "00343").ConfigureAwait(false);
			await AddAudioFileToWord("社員", "しゃ.いん", "N4", "00344").ConfigureAwait(false);
			await AddAudioFileToWord("会社員", "かい.しゃ.いん", "N4", "00345").ConfigureAwait(false);
			await AddAudioFileToWord("銀行員", "ぎん.こう.いん", "N4", "00346").ConfigureAwait(false);
			await AddAudioFileToWord("犬", "いぬ", "N4", "00347").ConfigureAwait(false);
			await AddAudioFileToWord("歌", "うた", "N4", "00348").ConfigureAwait(false);
			await AddAudioFileToWord("歌う", "うた.う", "N4", "00349").ConfigureAwait(false);
			await AddAudioFileToWord("音", "おと", "N4", "00350").ConfigureAwait(false);
			await AddAudioFileToWord("文", "ぶん", "N4", "00351").ConfigureAwait(false);
			await AddAudioFileToWord("服", "ふく", "N4", "00352").ConfigureAwait(false);

			await AddAudioFileToWord("医", "い", "N4", "00353").ConfigureAwait(false);
			await AddAudioFileToWord("医学", "い.がく", "N4", "00354").ConfigureAwait(false);
			await AddAudioFileToWord("旅", "たび", "N4", "00355").ConfigureAwait(false);
			await AddAudioFileToWord("旅行", "りょ.こう", "N4", "00356").ConfigureAwait(false);
			await AddAudioFileToWord("旅行社", "りょ.こう.しゃ", "N4", "00357").ConfigureAwait(false);
			// 屋 alone is given おく. In 本屋 (ほん.や) and 名古屋 (な.ご.や) the same character takes や.
			await AddAudioFileToWord("屋", "おく", "N4", "00358").ConfigureAwait(false);
			await AddAudioFileToWord("屋上", "おく.じょう", "N4", "00359").ConfigureAwait(false);
			await AddAudioFileToWord("本屋", "ほん.や", "N4", "00360").ConfigureAwait(false);
			await AddAudioFileToWord("名古屋", "な.ご.や", "N4", "00361").ConfigureAwait(false);
			await AddAudioFileToWord("英", "えい", "N4", "00362").ConfigureAwait(false);

			await AddAudioFileToWord("字", "じ", "N4", "00363").ConfigureAwait(false);
			// ローマ字 keeps the katakana ローマ as a segment in the reading, as スキー場 does at id 00386.
			await AddAudioFileToWord("ローマ字", "ローマ.じ", "N4", "00364").ConfigureAwait(false);
			await AddAudioFileToWord("用", "よう", "N4", "00365").ConfigureAwait(false);
			await AddAudioFileToWord("世", "よ", "N4", "00366").ConfigureAwait(false);
			await AddAudioFileToWord("世話", "せ.わ", "N4", "00367").ConfigureAwait(false);
			await AddAudioFileToWord("仕", "し", "N4", "00368").ConfigureAwait(false);
			await AddAudioFileToWord("院", "いん", "N4", "00369").ConfigureAwait(false);
			await AddAudioFileToWord("入院", "にゅう.いん", "N4", "00370").ConfigureAwait(false);
			await AddAudioFileToWord("大学院", "だい.がく.いん", "N4", "00371").ConfigureAwait(false);
			await AddAudioFileToWord("使う", "つか.う", "N4", "00372").ConfigureAwait(false);

			await AddAudioFileToWord("町", "まち", "N4", "00373").ConfigureAwait(false);
			await AddAudioFileToWord("物", "もの", "N4", "00374").ConfigureAwait(false);
			await AddAudioFileToWord("本物", "ほん.もの", "N4", "00375").ConfigureAwait(false);
			// 見物 is けん.ぶつ, while 本物 on the line before is ほん.もの. The segment for 物 changes between
			// compounds.
			await AddAudioFileToWord("見物", "けん.ぶつ", "N4", "00376").ConfigureAwait(false);
			await AddAudioFileToWord("食べ物", "た.べ.もの", "N4", "00377").ConfigureAwait(false);
			await AddAudioFileToWord("飲み物", "の.み.もの", "N4", "00378").ConfigureAwait(false);
			await AddAudioFileToWord("買い物", "か.い.もの", "N4", "00379").ConfigureAwait(false);
			await AddAudioFileToWord("正しい", "ただ.しい", "N4", "00380").ConfigureAwait(false);
			await AddAudioFileToWord("お正月", "お.しょう.がつ", "N4", "00381").ConfigureAwait(false);
			await AddAudioFileToWord("館", "かん", "N4", "00382").ConfigureAwait(false);

			await AddAudioFileToWord("旅館", "りょ.かん", "N4", "00383").ConfigureAwait(false);
			await AddAudioFileToWord("大使館", "たい.し.かん", "N4", "00384").ConfigureAwait(false);
			await AddAudioFileToWord("場", "ば", "N4", "00385").ConfigureAwait(false);
			await AddAudioFileToWord("スキー場", "スキー.じょう", "N4", "00386").ConfigureAwait(false);
			await AddAudioFileToWord("会場", "かい.じょう", "N4", "00387").ConfigureAwait(false);
			await AddAudioFileToWord("地", "ち", "N4", "00388").ConfigureAwait(false);
			await AddAudioFileToWord("地下", "ち.か", "N4", "00389").ConfigureAwait(false);
			await AddAudioFileToWord("真", "しん", "N4", "00390").ConfigureAwait(false);
			// 真ん中 becomes ま.ん.なか, so the single kana ん inside the written form gets its own
			// segment.
			await AddAudioFileToWord("真ん中", "ま.ん.なか", "N4", "00391").ConfigureAwait(false);
			await AddAudioFileToWord("紙", "かみ", "N4", "00392").ConfigureAwait(false);

			await AddAudioFileToWord("手紙", "て.がみ", "N4", "00393").ConfigureAwait(false);
			await AddAudioFileToWord("画", "かく", "N4", "00394").ConfigureAwait(false);
			await AddAudioFileToWord("悪い", "わる.い", "N4", "00395").ConfigureAwait(false);
			// 気分が悪い is a whole phrase with five segments, including the particle が as a segment of
			// its own.
			await AddAudioFileToWord("気分が悪い", "き.ぶん.が.わる.い", "N4", "00396").ConfigureAwait(false);
			await AddAudioFileToWord("洋", "よう", "N4", "00397").ConfigureAwait(false);
			await AddAudioFileToWord("洋食", "よう.しょく", "N4", "00398").ConfigureAwait(false);
			await AddAudioFileToWord("代", "だい", "N4", "00399").ConfigureAwait(false);
			await AddAudioFileToWord("時代", "じ.だい", "N4", "00400").ConfigureAwait(false);
			await AddAudioFileToWord("図", "ず", "N4", "00401").ConfigureAwait(false);
			await AddAudioFileToWord("地図", "ち.ず", "N4", "00402").ConfigureAwait(false);

			// 図書館 becomes と.しょ.かん. Its first segment differs from the ず passed for 図 at id 00401.
			await AddAudioFileToWord("図書館", "と.しょ.かん", "N4", "00403").ConfigureAwait(false);
			await AddAudioFileToWord("工", "こう", "N4", "00404").ConfigureAwait(false);
			await AddAudioFileToWord("工場", "こう.じょう", "N4", "00405").ConfigureAwait(false);
			await AddAudioFileToWord("界", "かい", "N4", "00406").ConfigureAwait(false);
			await AddAudioFileToWord("世界", "せ.かい", "N4", "00407").ConfigureAwait(false);
			await AddAudioFileToWord("世界中", "せ.かい.じゅう", "N4", "00408").ConfigureAwait(false);
			await AddAudioFileToWord("堂", "どう", "N4", "00409").ConfigureAwait(false);
			await AddAudioFileToWord("食堂", "しょく.どう", "N4", "00410").ConfigureAwait(false);
			// 病 alone is やまい, while 病院 and 病気 after it start with びょう.
			await AddAudioFileToWord("病", "やまい", "N4", "00411").ConfigureAwait(false);
			await AddAudioFileToWord("病院", "びょう.いん", "N4", "00412").ConfigureAwait(false);

			await AddAudioFileToWord("病気", "びょう.き", "N4", "00413").ConfigureAwait(false);
			await AddAudioFileToWord("理", "り", "N4", "00414").ConfigureAwait(false);
			await AddAudioFileToWord("地理", "ち.り", "N4", "00415").ConfigureAwait(false);
			await AddAudioFileToWord("漢", "かん", "N4", "00416").ConfigureAwait(false);
			await AddAudioFileToWord("漢字", "かん.じ", "N4", "00417").ConfigureAwait(false);
			await AddAudioFileToWord("元", "もと", "N4", "00418").ConfigureAwait(false);
			await AddAudioFileToWord("元気", "げん.き", "N4", "00419").ConfigureAwait(false);
			await AddAudioFileToWord("意", "い", "N4", "00420").ConfigureAwait(false);
			await AddAudioFileToWord("意味", "い.み", "N4", "00421").ConfigureAwait(false);
			await AddAudioFileToWord("意見", "い.けん", "N4", "00422").ConfigureAwait(false);

			await AddAudioFileToWord("用意", "よう.い", "N4", "00423").ConfigureAwait(false);
			await AddAudioFileToWord("野", "の", "N4", "00424").ConfigureAwait(false);
			await AddAudioFileToWord("上野", "うえ.の", "N4", "00425").ConfigureAwait(false);
			await AddAudioFileToWord("京", "きょう", "N4", "00426").ConfigureAwait(false);
			await AddAudioFileToWord("東京", "とう.きょう", "N4", "00427").ConfigureAwait(false);
			// 開く appears twice in a row, as ひら.く here and あ.く at id 00429. Both calls carry the
			// same written form and label and differ only in reading and id.
			await AddAudioFileToWord("開く", "ひら.く", "N4", "00428").ConfigureAwait(false);
			await AddAudioFileToWord("開く", "あ.く", "N4", "00429").ConfigureAwait(false);
			await AddAudioFileToWord("開ける", "あ.ける", "N4", "00430").ConfigureAwait(false);
			await AddAudioFileToWord("歩く", "ある.く", "N4", "00431").ConfigureAwait(false);
			await AddAudioFileToWord("走る", "はし.る", "N4", "00432").ConfigureAwait(false);

			await AddAudioFileToWord("止む", "や.む", "N4", "00433").ConfigureAwait(false);
			await AddAudioFileToWord("止める", "と.める", "N4", "00434").ConfigureAwait(false);
			await AddAudioFileToWord("中止", "ちゅう.し", "N4", "00435").ConfigureAwait(false);
			await AddAudioFileToWord("売る", "う.る", "N4", "00436").ConfigureAwait(false);
			await AddAudioFileToWord("売れる", "う.れる", "N4", "00437").ConfigureAwait(false);
			await AddAudioFileToWord("売り場", "う.り.ば", "N4", "00438").ConfigureAwait(false);
			await AddAudioFileToWord("計る", "はか.る", "N4", "00439").ConfigureAwait(false);
			// 時計 is given as the unsplit とけい, while 計る and 計画 around it are split.
			await AddAudioFileToWord("時計", "とけい", "N4", "00440").ConfigureAwait(false);
			await AddAudioFileToWord("計画", "けい.かく", "N4", "00441").ConfigureAwait(false);
			await AddAudioFileToWord("住む", "す.む", "N4", "00442").ConfigureAwait(false);

			await AddAudioFileToWord("待つ", "ま.つ", "N4", "00443").ConfigureAwait(false);
			await AddAudioFileToWord("始まる", "はじ.まる", "N4", "00444").ConfigureAwait(false);
			await AddAudioFileToWord("始める", "はじ.める", "N4", "00445").ConfigureAwait(false);
			// 起きる, 起こる and 起こす share the first segment お and differ only in the final kana
			// segment.
			await AddAudioFileToWord("起きる", "お.きる", "N4", "00446").ConfigureAwait(false);
			await AddAudioFileToWord("起こる", "お.こる", "N4", "00447").ConfigureAwait(false);
			await AddAudioFileToWord("起こす", "お.こす", "N4", "00448").ConfigureAwait(false);
			await AddAudioFileToWord("答え", "こた.え", "N4", "00449").ConfigureAwait(false);
			await AddAudioFileToWord("答える", "こた.える", "N4", "00450").ConfigureAwait(false);
			await AddAudioFileToWord("持つ", "も.つ", "N4", "00451").ConfigureAwait(false);
			await AddAudioFileToWord("着く", "つ.く", "N4", "00452").ConfigureAwait(false);

			await AddAudioFileToWord("着る", "き.る", "N4", "00453").ConfigureAwait(false);
			// 上着 becomes うわ.ぎ, and 下着 on the next line becomes した.ぎ.
			await AddAudioFileToWord("上着", "うわ.ぎ", "N4", "00454").ConfigureAwait(false);
			await AddAudioFileToWord("下着", "した.ぎ", "N4", "00455").ConfigureAwait(false);
			await AddAudioFileToWord("着物", "き.もの", "N4", "00456").ConfigureAwait(false);
			await AddAudioFileToWord("教える", "おし.える", "N4", "00457").ConfigureAwait(false);
			await AddAudioFileToWord("教会", "きょう.かい", "N4", "00458").ConfigureAwait(false);

			await AddAudioFileToWord("教室", "きょう.しつ", "N4", "00459").ConfigureAwait(false);
			await AddAudioFileToWord("動く", "うご.く", "N4", "00460").ConfigureAwait(false);
			await AddAudioFileToWord("動かす", "うご.かす", "N4", "00461").ConfigureAwait(false);
			await AddAudioFileToWord("動物", "どう.ぶつ", "N4", "00462").ConfigureAwait(false);
			await AddAudioFileToWord("集める", "あつ.める", "N4", "00463").ConfigureAwait(false);
			await AddAudioFileToWord("借りる", "か.りる", "N4", "00464").ConfigureAwait(false);
			await AddAudioFileToWord("死ぬ", "し.ぬ", "N4", "00465").ConfigureAwait(false);
			await AddAudioFileToWord("習う", "なら.う", "N4", "00466").ConfigureAwait(false);
			await AddAudioFileToWord("注ぐ", "そそ.ぐ", "N4", "00467").ConfigureAwait(false);
			await AddAudioFileToWord("注文", "ちゅう.もん", "N4", "00468").ConfigureAwait(false);

			await AddAudioFileToWord("注意", "ちゅう.い", "N4", "00469").ConfigureAwait(false);
			await AddAudioFileToWord("急ぐ", "いそ.ぐ", "N4", "00470").ConfigureAwait(false);
			await AddAudioFileToWord("急行", "きゅう.こう", "N4", "00471").ConfigureAwait(false);
			// 建つ is た.つ, the same reading string as 立つ at id 00158.
			await AddAudioFileToWord("建つ", "た.つ", "N4", "00472").ConfigureAwait(false);
			await AddAudioFileToWord("建てる", "た.てる", "N4", "00473").ConfigureAwait(false);
			// 建物 becomes たて.もの. Its first segment is longer than the た of 建つ and 建てる above.
			await AddAudioFileToWord("建物", "たて.もの", "N4", "00474").ConfigureAwait(false);
			await AddAudioFileToWord("終わり", "お.わり", "N4", "00475").ConfigureAwait(false);
			await AddAudioFileToWord("終わる", "お.わる", "N4", "00476").ConfigureAwait(false);
			// 勉 alone is passed with べん. The compound 勉強 follows at id 00523.
			await AddAudioFileToWord("勉", "べん", "N4", "00477").ConfigureAwait(false);
			await AddAudioFileToWord("思う", "おも.う", "N4", "00478").ConfigureAwait(false);

			// 思い出す has four segments, おも.い.だ.す, one for each kanji and one for each kana between
			// them.
			await AddAudioFileToWord("思い出す", "おも.い.だ.す", "N4", "00479").ConfigureAwait(false);
			await AddAudioFileToWord("考える", "かんが.える", "N4", "00480").ConfigureAwait(false);
			await AddAudioFileToWord("知る", "し.る", "N4", "00481").ConfigureAwait(false);
			await AddAudioFileToWord("知らせる", "し.らせる", "N4", "00482").ConfigureAwait(false);
			// 写す and 映す two lines down both read うつ.す. These are two more written forms that share
			// a reading.
			await AddAudioFileToWord("写す", "うつ.す", "N4", "00483").ConfigureAwait(false);
			await AddAudioFileToWord("写真", "しゃ.しん", "N4", "00484").ConfigureAwait(false);
			await AddAudioFileToWord("映す", "うつ.す", "N4", "00485").ConfigureAwait(false);

			await AddAudioFileToWord("映画", "えい.が", "N4", "00486").ConfigureAwait(false);
			await AddAudioFileToWord("映画館", "えい.が.かん", "N4", "00487").ConfigureAwait(false);

			await AddAudioFileToWord("作る", "つく.る", "N4", "00488").ConfigureAwait(false);
			await AddAudioFileToWord("作文", "さく.ぶん", "N4", "00489").ConfigureAwait(false);
			// 試す reads ため.す, the same string passed for 験す at id 00640.
			await AddAudioFileToWord("試す", "ため.す", "N4", "00490").ConfigureAwait(false);
			await AddAudioFileToWord("帰り", "かえ.り", "N4", "00491").ConfigureAwait(false);
			await AddAudioFileToWord("帰る", "かえ.る", "N4", "00492").ConfigureAwait(false);
			// お帰りなさい ends in the segment りなさい, which holds all the trailing kana in one piece
			// rather than one segment per kana.
			await AddAudioFileToWord("お帰りなさい", "お.かえ.りなさい", "N4", "00493").ConfigureAwait(false);
			await AddAudioFileToWord("帰国", "き.こく", "N4", "00494").ConfigureAwait(false);
			// 切る shares the reading き.る with 着る at id 00453.
			await AddAudioFileToWord("切る", "き.る", "N4", "00495").ConfigureAwait(false);
			await AddAudioFileToWord("切れる", "き.れる", "N4", "00496").ConfigureAwait(false);
			await AddAudioFileToWord("切手", "きっ.て", "N4", "00497").ConfigureAwait(false);

			await AddAudioFileToWord("親切", "しん.せつ", "N4", "00498").ConfigureAwait(false);
			await AddAudioFileToWord("大切", "たい.せつ", "N4", "00499").ConfigureAwait(false);
			// 者 alone is もの, the same reading as 物 at id 00374. In 医者 on the next line the same
			// character reads しゃ.
			await AddAudioFileToWord("者", "もの", "N4", "00500").ConfigureAwait(false);
			await AddAudioFileToWord("医者", "い.しゃ", "N4", "00501").ConfigureAwait(false);
			// お医者さん has four segments, with both the prefix お and the suffix さん kept apart.
			await AddAudioFileToWord("お医者さん", "お.い.しゃ.さん", "N4", "00502").ConfigureAwait(false);
			await AddAudioFileToWord("転ぶ", "ころ.ぶ", "N4", "00503").ConfigureAwait(false);
			await AddAudioFileToWord("貸す", "か.す", "N4", "00504").ConfigureAwait(false);
			await AddAudioFileToWord("送る", "おく.る", "N4", "00505").ConfigureAwait(false);
			await AddAudioFileToWord("別れる", "わか.れる", "N4", "00506").ConfigureAwait(false);
			await AddAudioFileToWord("運ぶ", "はこ.ぶ", "N4", "00507").ConfigureAwait(false);

			await AddAudioFileToWord("運転", "うん.てん", "N4", "00508").ConfigureAwait(false);
			await AddAudioFileToWord("運動", "うん.どう", "N4", "00509").ConfigureAwait(false);
			await AddAudioFileToWord("運転手", "うん.てん.しゅ", "N4", "00510").ConfigureAwait(false);
			await AddAudioFileToWord("重い", "おも.い", "N4", "00511").ConfigureAwait(false);
			await AddAudioFileToWord("体重", "たい.じゅう", "N4", "00512").ConfigureAwait(false);
			await AddAudioFileToWord("楽", "らく", "N4", "00513").ConfigureAwait(false);
			await AddAudioFileToWord("楽しむ", "たの.しむ", "N4", "00514").ConfigureAwait(false);
			await AddAudioFileToWord("楽しい", "たの.しい", "N4", "00515").ConfigureAwait(false);
			await AddAudioFileToWord("音楽", "おん.がく", "N4", "00516").ConfigureAwait(false);
			await AddAudioFileToWord("早い", "はや.い", "N4", "00517").ConfigureAwait(false);

			await AddAudioFileToWord("早く", "はや.く", "N4", "00518").ConfigureAwait(false);
			await AddAudioFileToWord("早起き", "はや.お.き", "N4", "00519").ConfigureAwait(false);
			await AddAudioFileToWord("広い", "ひろ.い", "N4", "00520").ConfigureAwait(false);
			await AddAudioFileToWord("広場", "ひろ.ば", "N4", "00521").ConfigureAwait(false);
			await AddAudioFileToWord("強い", "つよ.い", "N4", "00522").ConfigureAwait(false);
			await AddAudioFileToWord("勉強", "べん.きょう", "N4", "00523").ConfigureAwait(false);
			await AddAudioFileToWord("勉強中", "べん.きょう.ちゅう", "N4", "00524").ConfigureAwait(false);
			await AddAudioFileToWord("近い", "ちか.い", "N4", "00525").ConfigureAwait(false);
			await AddAudioFileToWord("近く", "ちか.く", "N4", "00526").ConfigureAwait(false);
			// 公 is given a four-kana single segment, おおやけ.
			await AddAudioFileToWord("公", "おおやけ", "N4", "00527").ConfigureAwait(false);

			await AddAudioFileToWord("有", "ゆう", "N4", "00528").ConfigureAwait(false);
			await AddAudioFileToWord("有名", "ゆう.めい", "N4", "00529").ConfigureAwait(false);
			await AddAudioFileToWord("不", "ふ", "N4", "00530").ConfigureAwait(false);
			await AddAudioFileToWord("以", "い", "N4", "00531").ConfigureAwait(false);
			await AddAudioFileToWord("以上", "い.じょう", "N4", "00532").ConfigureAwait(false);
			await AddAudioFileToWord("以下", "い.か", "N4", "00533").ConfigureAwait(false);
			await AddAudioFileToWord("以外", "い.がい", "N4", "00534").ConfigureAwait(false);
			await AddAudioFileToWord("同", "どう", "N4", "00535").ConfigureAwait(false);
			await AddAudioFileToWord("自", "じ", "N4", "00536").ConfigureAwait(false);
			// 自分で keeps the particle で as its own trailing segment.
			await AddAudioFileToWord("自分で", "じ.ぶん.で", "N4", "00537").ConfigureAwait(false);

			await AddAudioFileToWord("自動車", "じ.どう.しゃ", "N4", "00538").ConfigureAwait(false);
			await AddAudioFileToWord("自転車", "じ.てん.しゃ", "N4", "00539").ConfigureAwait(false);
			await AddAudioFileToWord("方", "かた", "N4", "00540").ConfigureAwait(false);
			await AddAudioFileToWord("あの方", "あの.かた", "N4", "00541").ConfigureAwait(false);
			await AddAudioFileToWord("夕方", "ゆう.がた", "N4", "00542").ConfigureAwait(false);
			await AddAudioFileToWord("仕方", "し.かた", "N4", "00543").ConfigureAwait(false);
			// 方言 starts with ほう, while 方 alone at id 00540 is かた.
			await AddAudioFileToWord("方言", "ほう.げん", "N4", "00544").ConfigureAwait(false);
			await AddAudioFileToWord("研", "けん", "N4", "00545").ConfigureAwait(false);
			await AddAudioFileToWord("究", "きゅう", "N4", "00546").ConfigureAwait(false);
			await AddAudioFileToWord("研究", "けん.きゅう", "N4", "00547").ConfigureAwait(false);

			await AddAudioFileToWord("研究者", "けん.きゅう.しゃ", "N4", "00548").ConfigureAwait(false);
			await AddAudioFileToWord("題", "だい", "N4", "00549").ConfigureAwait(false);
			await AddAudioFileToWord("事", "こと", "N4", "00550").ConfigureAwait(false);
			// 家事 and 火事 on the next line share the reading か.じ and differ only in written form and
			// id.
			await AddAudioFileToWord("家事", "か.じ", "N4", "00551").ConfigureAwait(false);
			await AddAudioFileToWord("火事", "か.じ", "N4", "00552").ConfigureAwait(false);
			await AddAudioFileToWord("用事", "よう.じ", "N4", "00553").ConfigureAwait(false);
			await AddAudioFileToWord("仕事", "し.ごと", "N4", "00554").ConfigureAwait(false);
			await AddAudioFileToWord("食事", "しょく.じ", "N4", "00555").ConfigureAwait(false);
			await AddAudioFileToWord("大事", "だい.じ", "N4", "00556").ConfigureAwait(false);
			await AddAudioFileToWord("特に", "とく.に", "N4", "00557").ConfigureAwait(false);

			// 特急 becomes とっ.きゅう, while 特に and 特別 around it keep とく.
			await AddAudioFileToWord("特急", "とっ.きゅう", "N4", "00558").ConfigureAwait(false);
			await AddAudioFileToWord("特別", "とく.べつ", "N4", "00559").ConfigureAwait(false);
			await AddAudioFileToWord("無", "む", "N4", "00560").ConfigureAwait(false);
			await AddAudioFileToWord("無理", "む.り", "N4", "00561").ConfigureAwait(false);
			await AddAudioFileToWord("品", "ひん", "N4", "00562").ConfigureAwait(false);
			await AddAudioFileToWord("質", "しつ", "N4", "00563").ConfigureAwait(false);
			await AddAudioFileToWord("問い", "と.い", "N4", "00564").ConfigureAwait(false);
			await AddAudioFileToWord("問題", "もん.だい", "N4", "00565").ConfigureAwait(false);
			await AddAudioFileToWord("質問", "しつ.もん", "N4", "00566").ConfigureAwait(false);
			await AddAudioFileToWord("的", "まと", "N4", "00567").ConfigureAwait(false);

			await AddAudioFileToWord("目的", "もく.てき", "N4", "00568").ConfigureAwait(false);
			await AddAudioFileToWord("可", "か", "N4", "00569").ConfigureAwait(false);
			await AddAudioFileToWord("料", "りょう", "N4", "00570").ConfigureAwait(false);
			await AddAudioFileToWord("無料", "む.りょう", "N4", "00571").ConfigureAwait(false);
			await AddAudioFileToWord("有料", "ゆう.りょう", "N4", "00572").ConfigureAwait(false);
			await AddAudioFileToWord("料理", "りょう.り", "N4", "00573").ConfigureAwait(false);
			await AddAudioFileToWord("食料品", "しょく.りょう.ひん", "N4", "00574").ConfigureAwait(false);
			// 料理教室 has four segments, one per kanji.
			await AddAudioFileToWord("料理教室", "りょう.り.きょう.しつ", "N4", "00575").ConfigureAwait(false);
			await AddAudioFileToWord("業", "ぎょう", "N4", "00576").ConfigureAwait(false);
			await AddAudioFileToWord("発", "はつ", "N4", "00577").ConfigureAwait(false);

			await AddAudioFileToWord("発音", "はつ.おん", "N4", "00578").ConfigureAwait(false);
			// 出発 becomes しゅっ.ぱつ. Its second segment differs from the はつ of 発 alone at id 00577.
			await AddAudioFileToWord("出発", "しゅっ.ぱつ", "N4", "00579").ConfigureAwait(false);
			await AddAudioFileToWord("発見", "はっ.けん", "N4", "00580").ConfigureAwait(false);
			await AddAudioFileToWord("身", "み", "N4", "00581").ConfigureAwait(false);
			await AddAudioFileToWord("身長", "しん.ちょう", "N4", "00582").ConfigureAwait(false);
			await AddAudioFileToWord("台", "だい", "N4", "00583").ConfigureAwait(false);
			// 台風 starts with たい, while 台 alone on the line before is だい.
			await AddAudioFileToWord("台風", "たい.ふう", "N4", "00584").ConfigureAwait(false);
			// Vehicle counts fill ids 00585 to 00594, each ending in the segment だい.
			await AddAudioFileToWord("一台", "いち.だい", "N4", "00585").ConfigureAwait(false);
			await AddAudioFileToWord("二台", "に.だい", "N4", "00586").ConfigureAwait(false);
			await AddAudioFileToWord("三台", "さん.だい", "N4", "00587").ConfigureAwait(false);

			await AddAudioFileToWord("四台", "よん.だい", "N4", "00588").ConfigureAwait(false);
			await AddAudioFileToWord("五台", "ご.だい", "N4", "00589").ConfigureAwait(false);
			await AddAudioFileToWord("六台", "ろく.だい", "N4", "00590").ConfigureAwait(false);
			await AddAudioFileToWord("七台", "なな.だい", "N4", "00591").ConfigureAwait(false);
			await AddAudioFileToWord("八台", "はち.だい", "N4", "00592").ConfigureAwait(false);
			await AddAudioFileToWord("九台", "きゅう.だい", "N4", "00593").ConfigureAwait(false);
			await AddAudioFileToWord("十台", "じゅう.だい", "N4", "00594").ConfigureAwait(false);
			await AddAudioFileToWord("水道", "すい.どう", "N4", "00595").ConfigureAwait(false);
			await AddAudioFileToWord("会話", "かい.わ", "N4", "00596").ConfigureAwait(false);
			await AddAudioFileToWord("足す", "た.す", "N4", "00597").ConfigureAwait(false);

			// From here the entries no longer follow a shared character. Each group of about ten
			// mixes words whose characters appeared earlier.
			await AddAudioFileToWord("先に", "さき.に", "N4", "00598").ConfigureAwait(false);
			await AddAudioFileToWord("大学生", "だい.がく.せい", "N4", "00599").ConfigureAwait(false);
			await AddAudioFileToWord("その上", "その.うえ", "N4", "00600").ConfigureAwait(false);
			await AddAudioFileToWord("行き", "い.き", "N4", "00601").ConfigureAwait(false);
			// This is the second entry written 十分, now with じゅう.ぶん and label N4. The first, at id
			// 00225, used じゅっ.ぷん and N5.
			await AddAudioFileToWord("十分", "じゅう.ぶん", "N4", "00602").ConfigureAwait(false);
			await AddAudioFileToWord("生け花", "い.け.ばな", "N4", "00603").ConfigureAwait(false);
			await AddAudioFileToWord("半分", "はん.ぶん", "N4", "00604").ConfigureAwait(false);
			await AddAudioFileToWord("今にも", "いま.にも", "N4", "00605").ConfigureAwait(false);
			await AddAudioFileToWord("お子さん", "お.こ.さん", "N4", "00606").ConfigureAwait(false);
			await AddAudioFileToWord("駅前", "えき.まえ", "N4", "00607").ConfigureAwait(false);

			// 空く appears here with す.く and again at id 00617 with あ.く. The two entries are not
			// next to each other, unlike the pair for 開く.
			await AddAudioFileToWord("空く", "す.く", "N4", "00608").ConfigureAwait(false);
			await AddAudioFileToWord("立てる", "た.てる", "N4", "00609").ConfigureAwait(false);
			await AddAudioFileToWord("入力", "にゅう.りょく", "N4", "00610").ConfigureAwait(false);
			await AddAudioFileToWord("この間", "この.あいだ", "N4", "00611").ConfigureAwait(false);
			await AddAudioFileToWord("ある日", "ある.ひ", "N4", "00612").ConfigureAwait(false);
			await AddAudioFileToWord("見学", "けん.がく", "N4", "00613").ConfigureAwait(false);
			await AddAudioFileToWord("大きな", "おお.きな", "N4", "00614").ConfigureAwait(false);
			await AddAudioFileToWord("入学", "にゅう.がく", "N4", "00615").ConfigureAwait(false);
			await AddAudioFileToWord("入り口", "い.り.ぐち", "N4", "00616").ConfigureAwait(false);
			await AddAudioFileToWord("空く", "あ.く", "N4", "00617").ConfigureAwait(false);

			await AddAudioFileToWord("毎月", "まい.つき", "N4", "00618").ConfigureAwait(false);
			await AddAudioFileToWord("足りる", "た.りる", "N4", "00619").ConfigureAwait(false);
			await AddAudioFileToWord("空気", "くう.き", "N4", "00620").ConfigureAwait(false);
			await AddAudioFileToWord("新聞社", "しん.ぶん.しゃ", "N4", "00621").ConfigureAwait(false);
			await AddAudioFileToWord("見える", "み.える", "N4", "00622").ConfigureAwait(false);
			await AddAudioFileToWord("社長", "しゃ.ちょう", "N4", "00623").ConfigureAwait(false);
			// お金を下ろす has five segments and reuses the お.ろす split of 下ろす from id 00080.
			await AddAudioFileToWord("お金を下ろす", "お.かね.を.お.ろす", "N4", "00624").ConfigureAwait(false);
			await AddAudioFileToWord("聞こえる", "き.こえる", "N4", "00625").ConfigureAwait(false);
			await AddAudioFileToWord("毎年", "まい.とし", "N4", "00626").ConfigureAwait(false);
			await AddAudioFileToWord("大会", "たい.かい", "N4", "00627").ConfigureAwait(false);

			await AddAudioFileToWord("上がる", "あ.がる", "N4", "00628").ConfigureAwait(false);
			await AddAudioFileToWord("本社", "ほん.しゃ", "N4", "00629").ConfigureAwait(false);
			await AddAudioFileToWord("人口", "じん.こう", "N4", "00630").ConfigureAwait(false);
			await AddAudioFileToWord("生きる", "い.きる", "N4", "00631").ConfigureAwait(false);
			await AddAudioFileToWord("気分", "き.ぶん", "N4", "00632").ConfigureAwait(false);
			// 人気 begins with にん, a reading of 人 that differs from the ひと and じん used elsewhere in
			// the list.
			await AddAudioFileToWord("人気", "にん.き", "N4", "00633").ConfigureAwait(false);
			await AddAudioFileToWord("外れる", "はず.れる", "N4", "00634").ConfigureAwait(false);
			await AddAudioFileToWord("毎週", "まい.しゅう", "N4", "00635").ConfigureAwait(false);
			await AddAudioFileToWord("行う", "おこな.う", "N4", "00636").ConfigureAwait(false);
			await AddAudioFileToWord("小さな", "ちい.さな", "N4", "00637").ConfigureAwait(false);

			await AddAudioFileToWord("何台", "なん.だい", "N4", "00638").ConfigureAwait(false);
			// 験し and 験す both start with ため, matching the reading given for 試す at id 00490.
			await AddAudioFileToWord("験し", "ため.し", "N4", "00639").ConfigureAwait(false);
			await AddAudioFileToWord("験す", "ため.す", "N4", "00640").ConfigureAwait(false);
			// This is the last call, id 00641. When it completes, the method returns and its Task
			// finishes, so every entry in the list has been passed on in order.
			await AddAudioFileToWord("笑う", "わら.う", "N4", "00641").ConfigureAwait(false);

		}
	}
}
