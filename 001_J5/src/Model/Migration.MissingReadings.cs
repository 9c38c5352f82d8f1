/*
 * Adds readings to a fixed list of Japanese words and kanji as one step of the application's
 * migration. The async method makes its calls to AddJToWord strictly in order, each awaited before
 * the next starts, so no two run at once. Each call passes the written form, its reading and a
 * third, annotated string that wraps readings in square, angle or round brackets.
 * ConfigureAwait(false) on every await lets the continuations run without returning to the
 * caller's synchronization context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace J5.Model
{
    /// <summary>
    ///     Use this class to migrate from one version of the application to the next.
    /// </summary>
    public static partial class Migration
    {
        /// <summary>
        /// Private to the partial Migration class, so only other Migration members can run it. The
        /// returned Task completes only after the last call finishes. An exception from any call
        /// ends the method there and leaves the later calls unrun, so a rerun repeats the entries
        /// that had already succeeded. Entries run in source order, grouped under a comment naming
        /// the kanji; a single kanji usually comes just before the compounds that use it.
        /// </summary>
        private static async Task AddMissingReadings()
        {
            // 子
            await AddJToWord("子", "こ", "子<こ>").ConfigureAwait(false);

            // 建
            await AddJToWord("建てる", "た.てる", "建<た>てる").ConfigureAwait(false);

            // 門
            await AddJToWord("門", "もん", "門[もん]").ConfigureAwait(false);
            // Worked example of the matching forms: the reading "にゅう.もん" splits at the dot into
            // にゅう and もん. These line up in order with 入[にゅう] and 門[もん] in the annotated form, one
            // bracketed segment per character.
            await AddJToWord("入門", "にゅう.もん", "入[にゅう]門[もん]").ConfigureAwait(false);

            // 的
            await AddJToWord("個人的", "こ.じん.てき", "個[こ]人[じん]的[てき]").ConfigureAwait(false);

            // 夫
            await AddJToWord("丈夫", "じょう.ぶ", "丈[じょう]夫[ぶ]").ConfigureAwait(false);

            // 業
            await AddJToWord("卒業", "そつ.ぎょう", "卒[そつ]業[ぎょう]").ConfigureAwait(false);

            // 身
            await AddJToWord("独身", "どく.しん", "独[どく]身[しん]").ConfigureAwait(false);

            // 敵
            await AddJToWord("素敵", "す.てき", "素[す]敵[てき]").ConfigureAwait(false);

            // 張
            await AddJToWord("緊張", "きん.ちょう", "緊[きん]張[ちょう]").ConfigureAwait(false);

            // 凄
            await AddJToWord("凄い", "すご.い", "凄<すご>い").ConfigureAwait(false);

            // 訃
            await AddJToWord("訃", "ふ", "訃[ふ]").ConfigureAwait(false);
            // 訃報
            await AddJToWord("訃報", "ふほう", "訃[ふ]報[ほう]").ConfigureAwait(false);
            // 詣
            await AddJToWord("詣", "けい", "詣[けい]").ConfigureAwait(false);
            // 参詣
            await AddJToWord("参詣", "さんけい", "参[さん]詣[けい]").ConfigureAwait(false);
            // 詮
            await AddJToWord("詮", "かい", "詮<かい>").ConfigureAwait(false);
            // 諧
            await AddJToWord("諧", "かい", "諧[かい]").ConfigureAwait(false);
            // 俳諧
            await AddJToWord("俳諧", "はいかい", "俳[はい]諧[かい]").ConfigureAwait(false);
            // 貌
            await AddJToWord("貌", "ぼう", "貌[ぼう]").ConfigureAwait(false);
            // 変貌
            await AddJToWord("変貌", "へんぼう", "変[へん]貌[ぼう]").ConfigureAwait(false);
            // 貪
            await AddJToWord("貪", "たん", "貪[たん]").ConfigureAwait(false);
            // 賂
            await AddJToWord("賂", "まいない", "賂(まいない)").ConfigureAwait(false);
            // 賄賂
            await AddJToWord("賄賂", "わいろ", "賄[わい]賂[ろ]").ConfigureAwait(false);
            // 踪
            await AddJToWord("踪", "あと", "踪<あと>").ConfigureAwait(false);
            // 辣
            await AddJToWord("辣い", "からい", "辣(から)い").ConfigureAwait(false);
            // 遜
            await AddJToWord("遜る", "へりくだる", "遜(へりくだ)る").ConfigureAwait(false);
            // 遡る
            await AddJToWord("遡る", "さかのぼる", "遡(さかのぼ)る").ConfigureAwait(false);
            // 酎
            await AddJToWord("酎", "ちゅう", "酎[ちゅう]").ConfigureAwait(false);
            // 焼酎
            await AddJToWord("焼酎", "しょうちゅう", "焼[しょう]酎[ちゅう]").ConfigureAwait(false);
            // 醒
            await AddJToWord("醒", "せい", "醒[せい]").ConfigureAwait(false);
            // 覚醒剤
            await AddJToWord("覚醒剤", "かくせいざい", "覚[かく]醒[せい]剤[ざい]").ConfigureAwait(false);
            // 錮
            await AddJToWord("錮", "こ", "錮[こ]").ConfigureAwait(false);
            // 禁錮
            await AddJToWord("禁錮", "きんこ", "禁[きん]錮[こ]").ConfigureAwait(false);
            // 頓
            await AddJToWord("頓", "とん", "頓[とん]").ConfigureAwait(false);
            // 頰
            await AddJToWord("頰", "ほお", "頰<ほお>").ConfigureAwait(false);
            // 骸
            await AddJToWord("骸", "がい", "骸[がい]").ConfigureAwait(false);
            // 形骸
            await AddJToWord("形骸", "けいがい", "形[けい]骸[がい]").ConfigureAwait(false);
            // 麺
            await AddJToWord("麺", "めん", "麺[めん]").ConfigureAwait(false);
        }
    }
}
