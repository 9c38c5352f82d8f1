/*
 * Hands a fixed table of per-character corrections to Migration_Live: FixHintIDs pairs seven kana
 * keys with integer hint ids, and FixCords passes two encoded strings for each hiragana and
 * katakana character, including the voiced and semi-voiced forms. Both methods await one call at a
 * time in source order, so each call finishes before the next starts. A fault stops the sequence
 * at that call, and nothing here undoes the calls already made. The class holds no state, the two
 * methods share nothing and neither calls the other, so callers decide whether to run them and in
 * what order.
 */
using System;
using System.Threading.Tasks;

namespace J5.Model
{
    /// <summary>
    /// Static and stateless: every run passes the same literal arguments. The two methods meet only
    /// in their keys, since あ, が, ぱ, き, ツ and ン appear in both, and each method passes its own
    /// separate values for them.
    /// </summary>
    public static class FixOldDBKanaLessons
    {
        /// <summary>
        /// Seven awaited calls, one per key, each pairing a key with a literal id. If
        /// SetHintIdForKana faults for one key, the await rethrows, the keys listed after it get no
        /// call, and the exception surfaces from the returned Task; the keys before it have already
        /// been passed.
        /// </summary>
        public static async Task FixHintIDs()
        {
            // ConfigureAwait(false) lets each continuation resume without the caller's
            // synchronization context. Nothing between these awaits needs that context, so the
            // rest of the sequence can run on a pool thread.
            await Migration_Live.SetHintIdForKana("あ", 1).ConfigureAwait(false);
            await Migration_Live.SetHintIdForKana("が", 2).ConfigureAwait(false);
            await Migration_Live.SetHintIdForKana("ぱ", 3).ConfigureAwait(false);
            await Migration_Live.SetHintIdForKana("き", 54).ConfigureAwait(false);
            // ツ and ン are katakana passed among hiragana keys with no separate script argument, so
            // the key string alone tells them apart.
            await Migration_Live.SetHintIdForKana("ツ", 5).ConfigureAwait(false);
            await Migration_Live.SetHintIdForKana("ン", 6).ConfigureAwait(false);
            // きゃ is the only two-character key. It goes to SetHintIdForKana as one string, so it
            // is a different key from き, which gets its own call three lines up.
            await Migration_Live.SetHintIdForKana("きゃ", 4).ConfigureAwait(false);
        }
        /// <summary>
        /// One awaited EditKanaCordsAndRels call per character, each passing the character, a
        /// coordinate string and a relation string as literals. No character is passed twice, so
        /// each character's arguments come from exactly one call. Calls run strictly in sequence. A
        /// fault ends the method with the characters above it already passed and those below it
        /// not. The method neither parses nor checks the strings, so any literal reaches the callee
        /// exactly as written.
        /// </summary>
        public static async Task FixCords()
        {
            // Coordinate layout, traced for あ: three bracketed groups separated by commas, each
            // split by ';' into three entries. The first and third groups hold one x,y pair per
            // entry. The middle group holds zero or more pairs joined by '|', each tagged with a
            // parenthesized digit; here only entry 3 has one. The relation string splits on '|'
            // into three segments, opened by S1, S2 and S3.
            await Migration_Live.EditKanaCordsAndRels("あ", "[236,271;433,127;609,368],[;;179,763(9)],[647,220;419,859;645,893]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S1s,E2n,E2e,E1w;A31-9,S2w;E3,S3s,S1e]").ConfigureAwait(false);
            // Within a relation segment, ';' separates items. Each item is a token name followed
            // by comma-separated references to tokens with one trailing letter, as in E1,S1s,S1e.
            // い's middle group [;] is two empty entries, so its relations use only S and E tokens.
            await Migration_Live.EditKanaCordsAndRels("い", "[169,285;687,288],[;],[411,662;843,561]",
            "[S1;E1,S1s,S1e|S2,E1n,E1e;E2,S2s,S2e]").ConfigureAwait(false);
            // A middle-group point shows up as an A token in the relation string. う's second entry
            // holds 687,559(3), and segment 2 contains A21-3, made from entry index 2, point
            // number 1 and the digit 3. E2 then references it as A21-3s, the same way it
            // references S and E tokens.
            await Migration_Live.EditKanaCordsAndRels("う", "[438,115;283,416],[;687,559(3)],[618,196;499,882]",
            "[S1;E1,S1e|S2,E1s,E1w;A21-3,E1s,S1e;E2,A21-3s,S2e,E1w]").ConfigureAwait(false);
            // Consecutive identical points map to one token. え's second entry lists 603,339(3)
            // twice and then 205,836(9). That is two distinct points, so segment 2 has A21-3 and
            // A22-9, not three tokens.
            await Migration_Live.EditKanaCordsAndRels("え", "[406,129;257,394],[;603,339(3)|603,339(3)|205,836(9)],[572,196;826,852]",
            "[S1;E1,S1e|S2,E1s,E1w;A21-3,E1s,S1e;A22-9,S2s,S1w;E2,S2s,E1e]").ConfigureAwait(false);
            // Traced for お: 341,867(6) twice, 173,765(9) twice and 823,681(3) once give three
            // distinct points, which match A21-6, A22-9 and A23-3. Segment 3 then references
            // A23-3n, so tokens can also be referenced from a later segment.
            await Migration_Live.EditKanaCordsAndRels("お", "[165,362;344,157;697,208],[;341,867(6)|341,867(6)|173,765(9)|173,765(9)|823,681(3);],[491,286;613,843;831,311]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;A21-6,S1s;A22-9,S1s;A23-3,E1s;E2,E1s|S3,S2e,A23-3n;E3,S3s,S3e]").ConfigureAwait(false);
            // When every middle entry is empty, as in か's [;;], the relation string has only S and
            // E tokens. Elsewhere each distinct middle point has a matching A token, so the two
            // strings change together.
            await Migration_Live.EditKanaCordsAndRels("か", "[140,405;397,166;737,340],[;;],[314,814;151,743;884,539]",
            "[S1;E1,S1s,S1e|S2,S1n,S1e;E2,S1s,E1w|S3,S2s,S1n,S2e;E3,S1s,E1n,S3e]").ConfigureAwait(false);
            // き has four entries in every group and four relation segments. S2 is referenced from
            // segments 2, 3 and 4, so reordering entries also means renumbering those references.
            await Migration_Live.EditKanaCordsAndRels("き", "[248,298;321,482;429,119;308,738],[;;;],[668,225;735,403;557,604;610,869]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,E1s,S2e|S3,S1n,S1e,E1w;E3,S2s,S2e,E2w|S4,S2s,E3w;E4,S4s,S4e]").ConfigureAwait(false);
            // A one-entry character: each coordinate group has a single entry and the relation
            // string has a single segment. The lone middle point 282,498(9) becomes A11-9, which
            // E1 references as A11-9s and A11-9e.
            await Migration_Live.EditKanaCordsAndRels("く", "[620,138],[282,498(9)],[638,860]",
            "[S1;A11-9,S1s,S1w;E1,A11-9s,A11-9e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("け", "[225,202;451,389;688,160],[;;],[301,623;847,346;565,875]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,S1s,E1n,S2e|S3,E2n,S2e,E2w;E3,S2s,S1e,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("こ", "[289,229;261,663],[;],[550,367;722,781]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2e]").ConfigureAwait(false);
            // Voiced forms carry full copies, not references to the base character. が's relation
            // string is か's string unchanged, with |S4,S2e;E4,S4e,S4s and |S5,S2e;E5,S5e,S5s
            // appended. Its coordinate groups add two entries, and its first three entries are
            // close to, but not equal to, か's. Editing か therefore does not change what が passes.
            await Migration_Live.EditKanaCordsAndRels("が", "[123,404;386,162;701,331;782,213;870,153],[;;;;],[285,794;137,748;855,544;878,321;965,248]",
            "[S1;E1,S1s,S1e|S2,S1n,S1e;E2,S1s,E1w|S3,S2s,S1n,S2e;E3,S1s,E1n,S3e|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            // ぎ applies the same scheme to き: its first four segments repeat き's, and segments 5
            // and 6 are appended. Both appended segments hang off S3e, whereas が's hang off S2e,
            // so the anchor differs from character to character.
            await Migration_Live.EditKanaCordsAndRels("ぎ", "[218,299;292,485;406,112;284,733;740,161;827,99],[;;;;;],[659,221;729,399;534,603;596,869;839,270;924,198]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,E1s,S2e|S3,S1n,S1e,E1w;E3,S2s,S2e,E2w|S4,S2s,E3w;E4,S4s,S4e|S5,S3e;E5,S5e,S5s|S6,S3e;E6,S6e,S6s]").ConfigureAwait(false);
            // ぐ extends く. The middle group keeps く's 282,498(9) in entry 1 and adds two empty
            // entries. The appended segments S2 and S3 therefore have no A tokens and reference
            // only S1e and their own tokens.
            await Migration_Live.EditKanaCordsAndRels("ぐ", "[620,138;750,211;838,150],[282,498(9);;],[638,860;848,321;934,248]",
            "[S1;A11-9,S1s,S1w;E1,A11-9s,A11-9e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("げ", "[216,195;436,390;678,153;782,123;868,59],[;;;;],[289,625;847,346;557,875;879,228;963,159]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,S1s,E1n,S2e|S3,E2n,S2e,E2w;E3,S2s,S1e,S3w|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ご", "[280,234;246,663;764,200;849,135],[;;;],[546,367;722,786;855,303;944,234]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2e|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("さ", "[186,387;440,137;316,679],[;;],[780,256;583,551;618,857]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1e,S1s,E1w|S3,S1s,E1w;E3,S1e,S1s]").ConfigureAwait(false);
            // A (6) point gives A11-6. E1 references it twice, as A11-6n and A11-6e, and also
            // references S1s.
            await Migration_Live.EditKanaCordsAndRels("し", "[339,165],[526,841(6)],[782,654]",
            "[S1;A11-6,S1s,S1e;E1,S1s,A11-6n,A11-6e]").ConfigureAwait(false);
            // す's second entry has five points with two repeated pairs, which leaves three
            // distinct points, matching A21-6, A22-9 and A23-0. Each later token references the
            // one before it (A22-9 uses A21-6n, A23-0 uses A22-9n), which chains them within
            // segment 2.
            await Migration_Live.EditKanaCordsAndRels("す", "[132,326;559,114],[;468,676(6)|468,676(6)|353,553(9)|353,553(9)|464,426(0)],[841,262;431,876]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-6,S1s,S1e,S2w;A22-9,S1s,A21-6n,S1e,A21-6w;A23-0,S1s,A22-9n,A22-9e,S2w;E2,A21-6s,S1e,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("せ", "[103,462;694,122;311,213],[;;],[893,316;556,536;741,786]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S2w,S1n;E3,S3e,S2s]").ConfigureAwait(false);
            // そ has seven listed points but only four runs of identical points (digits 3, 9, 3,
            // 9), matching A11-3 through A14-9. The final point, 483,701(9), appears once and
            // still gets its own token.
            await Migration_Live.EditKanaCordsAndRels("そ", "[316,191],[653,163(3)|653,163(3)|180,508(9)|180,508(9)|825,406(3)|825,406(3)|483,701(9)],[676,879]",
            "[S1;A11-3,S1e;A12-9,S1s;A13-3,S1s;A14-9,A12-9s,A11-3w;E1,A14-9s,A14-9e]").ConfigureAwait(false);
            // ざ extends さ's three segments with S4 and S5, both keyed to S2e, using the same
            // two-segment tail shape as が.
            await Migration_Live.EditKanaCordsAndRels("ざ", "[170,388;431,137;306,679;785,165;874,105],[;;;;],[752,264;575,550;608,858;872,264;960,195]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1e,S1s,E1w|S3,S1s,E1w;E3,S1e,S1s|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("じ", "[340,167;577,272;660,205],[531,839(6);;],[781,654;665,368;750,298]",
            "[S1;A11-6,S1s,S1e;E1,S1s,A11-6n,A11-6e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ず", "[125,331;554,114;753,83;865,48],[;463,683(6)|463,683(6)|348,550(9)|348,550(9)|458,430(0);;],[837,267;421,887;836,178;951,137]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-6,S1s,S1e,S2w;A22-9,S1s,A21-6n,S1e,A21-6w;A23-0,S1s,A22-9n,A22-9e,S2w;E2,A21-6s,S1e,S2w|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぜ", "[95,474;684,133;299,223;789,120;878,60],[;;;;],[887,328;540,541;739,795;876,218;961,147]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S2w,S1n;E3,S3e,S2s|S4,S3e;E4,S4e,S4s|S5,S3e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぞ", "[314,188;758,139;846,78],[652,168(3)|652,168(3)|181,507(9)|181,507(9)|824,408(3)|824,408(3)|477,700(9);;],[682,881;846,238;932,167]",
            "[S1;A11-3,S1e;A12-9,S1s;A13-3,S1s;A14-9,A12-9s,A11-3w;E1,A14-9s,A14-9e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("た", "[180,332;405,142;540,504;523,744],[;;;],[560,286;166,828;798,481;799,836]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S2w|S3,S1s,E2n,S2e;E3,E1s,E2n,E1e|S4,S3s,E2n,S2e,E3w;E4,S4s,E1e]").ConfigureAwait(false);
            // ち's entry 2 holds two different points with no repeat, 327,636(9) and 772,637(3).
            // Both become tokens, A21-9 and A22-3, and E2 references only A22-3s.
            await Migration_Live.EditKanaCordsAndRels("ち", "[192,319;442,126],[;327,636(9)|772,637(3);],[663,265;514,872]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-9,S1s,S2w;A22-3,S1s,S2e;E2,A22-3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("つ", "[134,389],[834,450(3)],[546,774]",
            "[S1;A11-3,S1e;E1,S1e,A11-3w]").ConfigureAwait(false);
            // In て, three listed points with one repeat give A11-3 and A12-9. E1 references only
            // A12-9, the last token, as the one-entry calls above (く, し, そ, つ) also do.
            await Migration_Live.EditKanaCordsAndRels("て", "[159,296],[708,231(3)|708,231(3)|446,586(9)],[692,830]",
            "[S1;A11-3,S1e;A12-9,S1s,S1e,A11-3w;E1,A12-9s,A12-9e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("と", "[300,169;738,290],[;273,690(9);],[397,439;730,817]",
            "[S1;E1,S1s|S2,S1s,E1n,E1e;A21-9,E1s,S1w;E2,A21-9s,E1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("だ", "[180,333;406,142;534,505;524,746;741,162;827,98],[;;;;;],[563,285;165,829;798,481;797,836;825,257;910,187]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S2w|S3,S1s,E2n,S2e;E3,E1s,E2n,E1e|S4,S3s,E2n,S2e,E3w;E4,S4s,E1e|S5,S2e;E5,S5e,S5s|S6,S2e;E6,S6e,S6s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぢ", "[186,321;433,126;766,158;854,96],[;327,636(6)|327,636(6)|772,637(3);;;],[654,267;504,873;856,258;941,187]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-9,S1s,S2w;A22-3,S1s,S2e;E2,A22-3s,S1e|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("づ", "[131,398;743,132;854,96],[834,450(3);;],[538,783;827,228;942,188]",
            "[S1;A11-3,S1e;E1,S1e,A11-3w|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("で", "[124,317;793,132;881,70],[708,231(3)|708,231(3)|446,586(9);;],[652,851;883,232;968,162]",
            "[S1;A11-3,S1e;A12-9,S1s,S1e,A11-3w;E1,A12-9s,A12-9e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ど", "[283,169;717,290;790,171;874,107],[;273,690(9);;;],[378,439;710,818;876,268;961,196]",
            "[S1;E1,S1s|S2,S1s,E1n,E1e;A21-9,E1s,S1w;E2,A21-9s,E1e|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            // な's points sit in entry 4, so their tokens are numbered A41-6 and A42-9. Three
            // listed points with one repeat give these two tokens, and both appear in segment 4
            // between S4 and E4.
            await Migration_Live.EditKanaCordsAndRels("な", "[150,306;374,127;688,294;588,496],[;;;487,865(6)|487,865(6)|371,751(9)],[471,262;160,605;742,427;760,787]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S2w|S3,S2s,E2n,E1e;E3,S3s,E2n,S3e|S4,S1s,E2n,E1e,E3w;A41-6,E2s,S2e,S3w;A42-9,S4s,A41-6n,E2e,E1w;E4,S4s,S4e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("に", "[217,200;502,326;487,671],[;;],[291,638;790,276;814,762]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,E1n,S2e|S3,S2s,E1n,S1e,E2w;E3,S3s,S3e]").ConfigureAwait(false);
            // ぬ has the longest chain here. Eleven listed points collapse to six distinct ones,
            // A21-6 through A26-0, and E2 references A26-0s and A24-6e. Inserting a point
            // mid-chain would renumber every later A2 token and every reference to it.
            await Migration_Live.EditKanaCordsAndRels("ぬ", "[226,244;547,154],[;202,790(6)|202,790(6)|653,293(0)|653,293(0)|852,554(3)|852,554(3)|651,811(6)|651,811(6)|550,721(9)|550,721(9)|653,644(0)],[386,775;887,797]",
            "[S1;E1,S1s,S1e|S2,E1n,E1e;A21-6,S1s,E1w;A22-0,S1s,E1n;A23-3,A22-0s,E1n,S2e;A24-6,A23-3s,E1e,A23-3w;A25-9,A22-0s,A24-6n,E1e,A23-3w;A26-0,A22-0s,A24-6n,A25-9e,A23-3w;E2,A26-0s,A24-6e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ね", "[321,134;130,405],[;354,340(3)|354,340(3)|134,739(9)|134,739(9)|729,287(0)|729,287(0)|650,829(6)|650,829(6)|534,744(9)|534,744(9)|646,671(0)],[297,880;901,823]",
            "[S1;E1,S1s|S2,S1w,S1s,E1n;A21-3,S2e,S1s,E1n;A22-9,S2s,E1n,S1w;A23-0,A21-3e;A24-6;A25-9;A26-0;E2,S1s,S1e]").ConfigureAwait(false);
            // の's seven points hold four distinct ones, A11-6 to A14-3. E1 references A12-9, A11-6
            // and A14-3, so a one-entry E item is not limited to the last token.
            await Migration_Live.EditKanaCordsAndRels("の", "[483,295],[252,763(6)|252,763(6)|137,562(9)|137,562(9)|569,238(0)|569,238(0)|839,532(3)],[627,822]",
            "[S1;A11-6,S1s,S1w;A12-9,S1s,A11-6n,A11-6w;A13-0,A12-9n,A11-6e;A14-3,S1s,A11-6n,A13-0e;E1,A12-9s,A11-6e,A14-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("は", "[207,191;436,357;676,158],[;;557,819(6)|557,819(6)|416,718(9)|416,718(9)|544,661(0)],[276,663;826,317;846,796]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,S1s,E1n,S2e|S3,E2n,S2e,E2w;A31-6,S2s,S2e,S3w;A32-9,S2s,A31-6n,S1e,A31-6w;A33-0,S2s,A32-9n,A32-9e,S3w;E3,A33-0s,S3e]").ConfigureAwait(false);
            // ひ's five points, two repeated pairs and one single, give A11-3, A12-6 and A13-0.
            // A13-0 references both earlier tokens, A12-6n and A11-3e.
            await Migration_Live.EditKanaCordsAndRels("ひ", "[165,257],[437,200(3)|437,200(3)|403,838(6)|403,838(6)|717,264(0)],[882,543]",
            "[S1;A11-3,S1e;A12-6,S1s,S1e;A13-0,A12-6n,A11-3e;E1,S1s,A12-6n,A13-0e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ふ", "[422,150;453,493;105,634;769,569],[579,251(3);587,761(3);;;],[499,308;357,793;235,734;900,733]",
            "[S1;A11-3,S1e;E1,S1s|S2,E1s;A21-3,S2s;E2,A21-3s|S3,E2w,E1s;E3,S3s,S3e|S4,S2e,S1s;E4,S4e,S4s]").ConfigureAwait(false);
            // へ has a single (0) point, A11-0, referenced from two items. The katakana ヘ further
            // down passes this same relation string with slightly different coordinates.
            await Migration_Live.EditKanaCordsAndRels("へ", "[126,532],[363,307(0)],[863,707]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ほ", "[192,191;449,213;464,431;666,255],[;;;535,825(6)|535,825(6)|405,740(9)|405,740(9)|503,676(0)],[257,675;807,193;803,403;845,815]",
            "[S1;E1,S1s|S2,E1n,S1e;E2,E1n,S2e|S3,S2s,E1n,S1e,E2w;E3,S2s,E1n,S2e|S4,E3n,S2e,E2w;A41-6,S3s,S2e,S4w;A42-9,S3s,A41-6n,S1e,A41-6w;A43-0,S3s,A42-9n,S2e,S4w;E4,A43-0s,S4e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ば", "[197,194;423,361;667,163;790,125;879,64],[;;546,825(6)|546,825(6)|408,717(9);;],[267,664;815,320;833,799;876,223;961,152]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,S1s,E1n,S2e|S3,E2n,S2e,E2w;A31-6,S2s,S2e,S3w;A32-9,S2s,A31-6n,S1e,A31-6w;A33-0,S2s,A32-9n,A32-9e,S3w;E3,A33-0s,S3e|S4,S3e;E4,S4e,S4s|S5,S3e;E5,S5e,S5s]").ConfigureAwait(false);
            // び repeats ひ's relation string exactly and appends S2 and S3 keyed to S1e. Its middle
            // group keeps ひ's five-point list shape in entry 1 and adds two empty entries for the
            // new segments.
            await Migration_Live.EditKanaCordsAndRels("び", "[158,257;791,142;876,78],[422,199(3)|422,199(3)|398,838(6)|398,838(6)|709,272(0);;],[869,539;876,238;960,167]",
            "[S1;A11-3,S1e;A12-6,S1s,S1e;A13-0,A12-6n,A11-3e;E1,S1s,A12-6n,A13-0e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぶ", "[418,149;455,495;107,636;772,571;738,211;824,148],[;589,761(3);;;;],[498,310;362,796;240,726;900,729;822,304;909,237]",
            "[S1;A11-3,S1e;E1,S1s|S2,E1s;A21-3,S2s;E2,A21-3s|S3,E2w,E1s;E3,S3s,S3e|S4,S2e,S1s;E4,S4e,S4s|S5,S1e;E5,S5e,S5s|S6,S1e;E6,S6e,S6s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("べ", "[127,552;640,242;742,186],[363,324(0);;],[863,726;723,337;829,275]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぼ", "[182,198;434,233;457,441;656,270;791,104;875,40],[;;;527,838(6)|527,838(6)|393,745(9);;],[254,668;777,215;797,411;837,826;875,200;960,128]",
            "[S1;E1,S1s|S2,E1n,S1e;E2,E1n,S2e|S3,S2s,E1n,S1e,E2w;E3,S2s,E1n,S2e|S4,E3n,S2e,E2w;A41-6,S3s,S2e,S4w;A42-9,S3s,A41-6n,S1e,A41-6w;A43-0,S3s,A42-9n,S2e,S4w;E4,A43-0s,S4e|S5,S4e;E5,S5e,S5s|S6,S4e;E6,S6e,S6s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぱ", "[197,195;427,361;667,161;881,42],[;;540,821(6)|540,821(6)|408,714(9);947,129(3)|947,129(3)|862,216(6)|862,216(6)|771,130(9);],[268,662;817,320;833,799;837,43]",
            "[S1;E1,S1s|S2,S1s,E1n,S1e;E2,S1s,E1n,S2e|S3,E2n,S2e,E2w;A31-6,S2s,S2e,S3w;A32-9,S2s,A31-6n,S1e,A31-6w;A33-0,S2s,A32-9n,A32-9e,S3w;E3,A33-0s,S3e|S4,S2e;A41-3,S4e,S4s;A42-6,S4s;A43-9,A42-6n,A42-6w;E4,A43-9n]").ConfigureAwait(false);
            // Semi-voiced forms append one segment with its own middle points. ぴ's second entry
            // lists 956,135(3) twice, 875,225(6) twice and 781,140(9), three distinct points that
            // match A21-3, A22-6 and A23-9. E2 references only A23-9n, and S2 hangs off A11-3e,
            // not an S token.
            await Migration_Live.EditKanaCordsAndRels("ぴ", "[154,259;889,52],[427,198(3)|427,198(3)|372,834(6)|372,834(6)|711,276(0);956,135(3)|956,135(3)|875,225(6)|875,225(6)|781,140(9);],[870,540;844,54]",
            "[S1;A11-3,S1e;A12-6,S1s,S1e;A13-0,A12-6n,A11-3e;E1,S1s,A12-6n,A13-0e|S2,A11-3e;A21-3,S2e,S2s;A22-6,S2s;A23-9,A22-6n,A22-6w;E2,A23-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぷ", "[420,150;456,495;107,633;770,570;842,158],[;584,758(3);;;915,248(3)|915,248(3)|826,334(6)|826,334(6)|738,249(9);],[498,309;362,798;241,726;900,728;798,161]",
            "[S1;A11-3,S1e;E1,S1s|S2,E1s;A21-3,S2s;E2,A21-3s|S3,E2w,E1s;E3,S3s,S3e|S4,S2e,S1s;E4,S4e,S4s|S5,S1e;A51-3,S5e,S5s;A52-6,S5s;A53-9,A52-6n,A52-6w;E5,A53-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぺ", "[128,552;751,168],[363,307(0);],[863,728;712,171]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e|S2,S1e;A21-3,S2e,S2s;A22-6,S2s;A23-9,A22-6n,A22-6w;E2,A23-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ぽ", "[182,198;434,233;457,441;656,270;909,31],[;;;527,838(6)|527,838(6)|393,745(9);],[254,668;762,213;797,411;837,826;870,32]",
            "[S1;E1,S1s|S2,E1n,S1e;E2,E1n,S2e|S3,S2s,E1n,S1e,E2w;E3,S2s,E1n,S2e|S4,E3n,S2e,E2w;A41-6,S3s,S2e,S4w;A42-9,S3s,A41-6n,S1e,A41-6w;A43-0,S3s,A42-9n,S2e,S4w;E4,A43-0s,S4e|S5,S2e;A51-3,S5e,S5s;A52-6,S5s;A53-9,A52-6n,A52-6w;E5,A53-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ま", "[246,293;304,487;531,123],[;;376,845(6)|376,845(6)|228,759(9)|228,759(9)|371,690(0)],[704,257;680,464;732,830]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2e|S3,S1n,S2e,E2w;A31-6,S2s,S2e,S3w;A32-9,S2s,A31-6n,A31-6w;A33-0,S2s,A32-9n,A32-9e;E3,A33-0s,S3e]").ConfigureAwait(false);
            // み's second segment references A11-3 and A13-9, which come from entry 1's points. A
            // tokens from one entry can therefore be used by another entry's items, and
            // renumbering entry 1 touches segment 2 as well.
            await Migration_Live.EditKanaCordsAndRels("み", "[301,214;788,461],[572,193(3)|572,193(3)|214,782(6)|214,782(6)|148,666(9);],[873,651;600,864]",
            "[S1;A11-3,S1e;A12-6,A11-3s,A11-3w;A13-9,A11-3s,A12-6n,A11-3w;E1,A11-3s,A12-6n,A11-3e|S2,A11-3s,A13-9n,A11-3e,E1w;E2,E1s,A12-6e,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("む", "[164,349;366,137;716,218],[;257,831(6)|257,831(6)|174,697(9)|174,697(9)|267,568(0)|267,568(0)|571,849(6);],[508,291;749,563;848,344]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;A21-6,S1s;A22-9,S1s,A21-6n;A23-0,S1s,A22-9n,E1w;A24-6,A21-6s,S2e;E2,S2e|S3,E2n,S2e;E3,S3s,S3e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("め", "[242,259;605,158],[;225,821(6)|225,821(6)|148,643(9)|148,643(9)|546,324(9)|546,324(9)|846,579(3)],[465,795;652,873]",
            "[S1;E1,S1s,S1e|S2,E1n;A21-6,S1s,E1w;A22-9,S1s,E1n,A21-6w;A23-0,S1s,A22-9n,S1e;A24-3,A23-0s,E1n,S2e;E2,A23-0s,S1e,A24-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("も", "[449,128;216,304;216,556],[548,866(6);;],[764,542;550,297;553,545]",
            "[S1;A11-6,S1s,S1e;E1,S1s,A11-6n,A11-6e|S2,S1s,E1n,S1w;E2,S1s,E1n,S1e,E1w|S3,E2s,A11-6n,S1w;E3,E2s,A11-6n,S1e,E1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("や", "[139,489;488,122;241,213],[847,418(3);;],[664,518;531,219;522,854]",
            "[S1;A11-3,S1e;E1,S1s,S1e,A11-3w|S2,A11-3n,S1e,A11-3w;E2,S2s,A11-3n,S1e,A11-3w|S3,A11-3n,S1e,E1w;E3,E1s,S3e,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ゆ", "[146,278;567,107],[190,706(3)|591,258(0)|843,498(3);],[439,675;455,882]",
            "[S1;A11-6,S1s;A12-0,A11-6n,S1e;A13-3,A12-0s,A12-0e;E1,A12-0s,S1e|S2,A12-0n;E2,S2s]").ConfigureAwait(false);
            // よ lists its three points once each, with nothing to collapse. The tokens still
            // number A21 to A23 in listed order.
            await Migration_Live.EditKanaCordsAndRels("よ", "[556,344;498,120],[;362,840(6)|188,727(9)|384,602(0)],[748,312;765,805]",
            "[S1;E1,S1e|S2,E1n,E1w;A21-6,S1s,S2w;A22-9,S1s,A21-6n,A21-6w;A23-0,S1s,A22-9n,A22-9e,S2w;E2,A23-0s,S1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ら", "[429,111;355,329],[;234,610(6)|793,647(3)],[485,241;509,878]",
            "[S1;E1,S1e|S2,E1s,E1w;A21-6,S2s,S1w;A22-3,S2s,E1e;E2,A22-3s,E1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("り", "[315,150;646,139],[;],[389,434;492,879]",
            "[S1;E1,S1s|S2,S1e,E1n,E1e;E2,S1s,S1e]").ConfigureAwait(false);
            // る lists five points with no repeats, so all five become tokens, A11-3 to A15-0.
            // A13-3 and A14-9 both reference A12-9e.
            await Migration_Live.EditKanaCordsAndRels("る", "[339,202],[678,187(3)|180,582(9)|809,629(3)|310,729(9)|432,647(0)],[627,785]",
            "[S1;A11-3,S1e;A12-9,S1s,A11-3w;A13-3,S1s,A12-9e;A14-9,S1s,A12-9e;A15-0,S1s;E1,S1s,A15-0e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("れ", "[340,168;166,402],[;369,341(3)|369,341(3)|156,696(9)|156,696(9)|704,266(0)|704,266(0)|743,753(6)],[320,844;879,682]",
            "[S1;E1,S1s|S2,S1s,E1n,E1w;A21-3,S1s,E1n,S2e;A22-9,S2s,E1n,S1w;A23-0,A21-3e,E1n;A24-6,E1e;E2,S1s,E1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ろ", "[331,199],[678,196(3)|185,607(9)|810,627(3)],[487,880]",
            "[S1;A11-3,S1e;A12-9,S1s,A11-3w;A13-3,S1s,A12-9e;E1,A13-3s,A12-9e,A13-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("わ", "[329,131;134,382],[;389,331(3)|389,331(3)|168,685(9)|168,685(9)|658,388(0)|658,388(0)|841,568(3)],[309,887;658,814]",
            "[S1;E1,S1s|S2,S1s,E1n,E1w;A21-3,S1s,E1n,S2e;A22-9,S2s,E1n,S1w;A23-0,A21-3e,E1n;E2,E1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("を", "[227,263;480,110;773,451],[;159,576(6)|497,407(0);329,739(9)],[631,217;529,685;699,840]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;A21-6,S1s;A22-0,S1s,A21-6e;E2,A21-6s,A21-6e|S3,S1s,A21-6e;A31-9,A21-6s,E2w;E3,A21-6s,A31-9e]").ConfigureAwait(false);
            // ん has two distinct points that both carry digit 6, which become A11-6 and A13-6. The
            // digit does not make a token unique; the index part before the hyphen does.
            await Migration_Live.EditKanaCordsAndRels("ん", "[484,148],[161,830(6)|467,475(0)|671,825(6)],[860,633]",
            "[S1;A11-6,S1s,S1w;A12-0,S1s,A11-6n,A11-6e;A13-6,A12-0s,A12-0e;E1,A12-0s,A13-6n,A13-6e]").ConfigureAwait(false);
            // The katakana calls from here on use the same three-group layout and segment syntax.
            // ア's point 822,236(3) in entry 1 becomes A11-3, which items in both segments
            // reference.
            await Migration_Live.EditKanaCordsAndRels("ア", "[160,271;499,406],[822,236(3);],[624,492;320,860]",
            "[S1;A11-3,S1e;E1,A11-3s,S1e,A11-3w|S2,A11-3s,E1n,S1e,E1w;E2,E1s,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("イ", "[706,156;526,428],[;],[160,571;526,847]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e,S1w;E2,E1s,E1e,S1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ウ", "[497,128;197,298;266,322],[;;806,305(3)],[496,247;222,536;470,860]",
            "[S1;E1,S1s|S2,S1s,S1w;E2,S2s,S1w|S3,S1s,E2n,S1w;A31-3,S1s,S1e;E3,E2s,S3e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("エ", "[258,321;493,369;127,719],[;;],[710,281;494,626;879,671]",
            "[S1;E1,S1e|S2,S1e,E1w;E2,S1s,S1e,E1w|S3,S1s,S2w;E3,S1s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("オ", "[195,356;590,142;536,411],[;;],[810,315;437,796;163,726]",
            "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S2s,E2n,S1e,E1w;E3,S3s,E2n,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("カ", "[206,368;505,152],[762,398(3);],[494,783;165,815]",
            "[S1;E1,S1s,S1e|S2,S1n,S1e;E2,S1s,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("キ", "[208,361;169,637;423,129],[;;],[700,262;839,496;574,867]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2n,S2e|S3,E1n,S2e,E1w;E3,S2s,S3e,E1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ク", "[474,185;530,213],[;752,222(3)],[247,450;268,841]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;A21-3,S1s,E1n,S1e;E2,E1s,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ケ", "[365,171;348,363;616,397],[;;],[151,510;843,324;377,838]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;E2,S1s,E1n,S1e|S3,S1s,E1n,S1e,E2w;E3,E1s,E1e,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("コ", "[252,316;248,761],[;],[712,665;740,728]",
            "[S1;E1,S1s,S1e|S2,S1s,E1w;E2,S1s,S1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ガ", "[198,366;495,152;788,157;871,89],[762,398(3);;;],[481,781;155,815;878,259;962,185]",
            "[S1;E1,S1s,S1e|S2,S1n,S1e;E2,S1s,S2w|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            // Unlike が and か, ギ's first three entries in every coordinate group equal キ's exactly,
            // and two entries are appended. The relation string is キ's string with S4 and S5
            // appended, both keyed to S3e.
            await Migration_Live.EditKanaCordsAndRels("ギ", "[208,361;169,637;423,129;775,145;864,80],[;;;;],[700,262;839,496;574,867;868,248;952,172]",
            "[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S2n,S2e|S3,E1n,S2e,E1w;E3,S2s,S3e,E1w|S4,S3e;E4,S4e,S4s|S5,S3e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("グ", "[440,200;495,227;790,115;877,46],[;752,222(3);;],[207,472;232,863;883,214;968,137]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;A21-3,S1s,E1n,S1e;E2,E1s,S2w|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ゲ", "[361,181;342,371;616,397;776,116;864,50],[;;;;],[139,528;848,334;365,858;865,217;951,141]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;E2,S1s,E1n,S1e|S3,S1s,E1n,S1e,E2w;E3,E1s,E1e,S3w|S4,S3e;E4,S4e,S4s|S5,S3e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ゴ", "[224,326;215,775;772,134;860,65],[;;;],[693,677;729,740;868,239;955,163]",
            "[S1;E1,S1s,S1e|S2,S1s,E1w;E2,S1s,S1e|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("サ", "[119,403;337,192;675,148],[;;],[884,346;339,589;486,863]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S1n,S2e,E1w;E3,E2s,S1e,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("シ", "[282,186;173,404;281,836],[;;],[447,287;349,498;851,378]",
            "[S1;E1,S1s,S1e|S2,E1s,E1w;E2,S2s,S1e|S3,E2s,E2w;E3,S1s,E2n,E1e]").ConfigureAwait(false);
            // ス's single point, 686,227(3), is A11-3. Every item in segment 2 except E2 references
            // it, and E2 references A11-3e.
            await Migration_Live.EditKanaCordsAndRels("ス", "[274,246;548,578],[686,227(3);],[163,807;802,793]",
            "[S1;A11-3,S1e;E1,A11-3s,A11-3w|S2,A11-3s,E1n,S1e,A11-3w;E2,S2s,A11-3e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("セ", "[162,463;374,158],[811,310(3);],[656,537;762,788]",
            "[S1;A11-3,S1e;E1,S1s,S1e,A11-3w|S2,A11-3n,S1e,E1w;E2,E1s,E1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ソ", "[218,245;786,213],[;],[352,394;349,832]",
            "[S1;E1,S1s,S1e|S2,E1n,E1e;E2,E1s,S1e,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ザ", "[102,403;328,192;667,148;790,114;876,45],[;;;;],[880,345;326,589;476,863;884,217;969,141]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,S1s,S1e,E1w|S3,S1n,S2e,E1w;E3,E2s,S1e,S3w|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ジ", "[282,186;173,404;281,836;757,127;843,59],[;;;;],[447,287;349,498;851,378;847,228;931,152]",
            "[S1;E1,S1s,S1e|S2,E1s,E1w;E2,S2s,S1e|S3,E2s,E2w;E3,S1s,E2n,E1e|S4,S1e;E4,S4e,S4s|S5,S1e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ズ", "[259,256;537,587;772,122;862,55],[686,227(3);;;],[144,824;795,806;868,226;953,150]",
            "[S1;A11-3,S1e;E1,A11-3s,A11-3w|S2,A11-3s,E1n,S1e,A11-3w;E2,S2s,A11-3e|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ゼ", "[138,472;353,171;791,113;879,50],[811,310(3);;;],[634,549;748,796;884,217;967,138]",
            "[S1;A11-3,S1e;E1,S1s,S1e,A11-3w|S2,A11-3n,S1e,E1w;E2,E1s,E1e|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ゾ", "[184,253;752,245;794,105;879,34],[;;;],[321,405;320,843;885,205;969,130]",
            "[S1;E1,S1s,S1e|S2,E1n,E1e;E2,E1s,S1e,S2w|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("タ", "[470,183;517,209;410,441],[;757,221(3);],[233,458;272,856;551,546]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;A21-3,S1s,E1n,S1e;E2,E1s,S2w|S3,A21-3s,E2n,E2e,A21-3w;E3,E1s,E2n,S1e,A21-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("チ", "[635,129;146,497;510,262],[;;;],[273,279;848,447;343,865]",
            "[S1;E1,S1w|S2,E1s,S1w;E2,E1s,E1e|S3,S2n,E1e,S1w;E3,E2s,S2e,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ツ", "[162,257;414,179;817,211],[;;],[262,414;488,350;413,819]",
            "[S1;E1,S1s|S2,E1n,E1e;E2,S1s,E1e|S3,E2n,E2e;E3,E1s,S1e,E2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("テ", "[299,198;140,460;526,490],[;;],[675,172;857,419;342,857]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S1e|S3,E1s,S1e,E1w;E3,S3s,S2e,S3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ト", "[424,140;488,430],[;],[425,856;739,555]",
            "[S1;E1,S1s|S2,S1s,E1n;E2,S2s,E1n,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ダ", "[440,190;498,220;383,453;794,106;881,39],[;757,221(3);;;],[201,470;232,871;520,553;885,207;971,132]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,E1e;A21-3,S1s,E1n,S1e;E2,E1s,S2w|S3,A21-3s,E2n,E2e,A21-3w;E3,E1s,E2n,S1e,A21-3w|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヂ", "[626,126;127,498;500,262;775,165;864,99],[;;;;],[260,279;844,446;335,865;868,267;953,191]",
            "[S1;E1,S1w|S2,E1s,S1w;E2,E1s,E1e|S3,S2n,E1e,S1w;E3,E2s,S2e,S3w|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヅ", "[129,266;380,185;781,257;791,102;879,37],[;;;;],[231,428;456,360;376,834;882,205;967,128]",
            "[S1;E1,S1s|S2,E1n,E1e;E2,S1s,E1e|S3,E2n,E2e;E3,E1s,S1e,E2w|S4,S2e;E4,S4e,S4s|S5,S2e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("デ", "[277,196;116,462;505,494;794,118;881,51],[;;;;],[654,171;839,419;319,859;883,216;969,142]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S1e|S3,E1s,S1e,E1w;E3,S3s,S2e,S3w|S4,S3e;E4,S4e,S4s|S5,S3e;E5,S5e,S5s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ド", "[424,140;488,430;697,209;786,141],[;;;],[425,856;739,555;785,308;872,234]",
            "[S1;E1,S1s|S2,S1s,E1n;E2,S2s,E1n,S2e|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ナ", "[162,420;510,157],[;],[843,369;343,837]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,E1s,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ニ", "[303,322;118,696],[;],[659,288;873,645]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヌ", "[317,204;374,414],[710,196(3);],[201,817;724,668]",
            "[S1;A11-3,S1e;E1,A11-3s,A11-3w|S2,A11-3s,E1n,S1e,A11-3w;E2,S2s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ネ", "[416,80;277,310;509,583;646,568],[;690,288(3);;],[544,171;154,720;509,898;824,686]",
            "[S1;E1,S1s|S2,S1s,S1w;A21-3,S1s,S1e;E2,A21-3s,S1w|S3,A21-3s,E2n,S2e,A21-3w;E3,E2s,S2e,A21-3w|S4,A21-3s,E2n,S2e,A21-3w;E4,S3s,E3n,A21-3e]").ConfigureAwait(false);
            // ノ has one entry and no middle point, so its middle group is just [], while the other
            // two groups hold one pair each. Compare い's [;], which is two empty entries.
            await Migration_Live.EditKanaCordsAndRels("ノ", "[670,175],[],[225,793]",
            "[S1;E1,S1s,S1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ハ", "[336,365;662,333],[;;],[112,705;881,666]",
            "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヒ", "[335,417;269,166],[;],[714,342;769,772]",
            "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("フ", "[217,265],[769,246(3)],[381,817]",
            "[S1;A11-3,S1e;E1,A11-3s,S1e,A11-3w]").ConfigureAwait(false);
            // ヘ passes exactly the relation string given to へ, with coordinates that differ by a
            // few units. The two are still separate keys, so each has its own call and changing
            // one leaves the other as it is.
            await Migration_Live.EditKanaCordsAndRels("ヘ", "[125,542],[359,316(0)],[863,696]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ホ", "[186,357;497,140;259,532;705,520],[;;;],[796,312;362,800;148,738;837,716]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,E1s,S1e,E1w|S3,E1s,E2n,S1e,E2w;E3,S3s,S3w|S4,E1s,E3n,S2e,E1w;E4,S4s,S4e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("バ", "[336,365;662,333;755,165;840,97],[;;;;],[112,705;881,666;846,268;933,194]",
            "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e|S3,S1e;E3,S3e,S3s|S4,S1e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ビ", "[333,428;267,169;758,159;843,87],[;;;],[720,350;778,782;848,258;934,184]",
            "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e|S3,S2e;E3,S3e,S3s|S4,S2e;E4,S4e,S4s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ブ", "[182,274;795,106;881,38],[769,246(3);;],[352,825;886,209;971,132]",
            "[S1;A11-3,S1e;E1,A11-3s,S1e,A11-3w|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ベ", "[125,542;632,214;742,158],[359,316(0);;],[863,696;727,319;833,252]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e|S2,S1e;E2,S2e,S2s|S3,S1e;E3,S3e,S3s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ボ", "[185,367;497,140;259,532;705,520;773,94;865,31],[;;;;;],[801,322;362,800;148,738;837,716;867,197;954,122]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,E1s,S1e,E1w|S3,E1s,E2n,S1e,E2w;E3,S3s,S3w|S4,E1s,E3n,S2e,E1w;E4,S4s,S4e|S5,S2e;E5,S5e,S5s|S6,S2e;E6,S6e,S6s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("パ", "[333,365;660,333;867,99],[;;;],[112,705;881,666;828,101]",
            "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e|S3,S1e;A31-3,S3e,S3s;A32-6,S3s;A33-9,A32-6n,A32-6w;E3,A33-9e,A33-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ピ", "[333,428;267,169;871,80],[;;],[720,350;778,782;832,80]",
            "[S1;E1,S1n,S1e|S2,S1n,E1w;E2,S1s,S1e|S3,S2e;A31-3,S3e,S3s;A32-6,S3s;A33-9,A32-6n,A32-6w;E3,A33-9e,A33-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("プ", "[182,274;906,40],[769,246(3);],[352,825;866,40]",
            "[S1;A11-3,S1e;E1,A11-3s,S1e,A11-3w|S2,S1e;A21-3,S2e,S2s;A22-6,S2s;A23-9,A22-6n,A22-6w;E2,A23-9e,A23-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ペ", "[125,542;750,139],[359,316(0);],[863,696;711,139]",
            "[S1;A11-0,S1n,S1e;E1,S1s,A11-0e|S2,S1e;A21-3,S2e,S2s;A22-6,S2s;A23-9,A22-6n,A22-6w;E2,A23-9e,A23-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ポ", "[185,367;497,140;259,532;705,520;873,35],[;;;;],[801,322;362,800;148,738;837,716;833,35]",
            "[S1;E1,S1e|S2,S1n,S1e,E1w;E2,E1s,S1e,E1w|S3,E1s,E2n,S1e,E2w;E3,S3s,S3w|S4,E1s,E3n,S2e,E1w;E4,S4s,S4e|S5,S2e;A51-3,S5e,S5s;A52-6,S5s;A53-9,A52-6n,A52-6w;E5,A53-9e,A53-9n]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("マ", "[148,333;386,550],[830,302(3);],[551,616;611,787]",
            "[S1;A11-3,S1e;E1,A11-3s,S1e,A11-3w|S2,A11-3s,E1n,S1e,E1w;E2,E1s,E1e,A11-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ミ", "[370,175;381,418;331,678],[;;],[650,280;613,516;672,832]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S1e|S3,E2s,E2w;E3,S3s,S1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ム", "[487,206;641,507],[196,749(9);500,500],[692,688;829,785]",
            "[S1;A11-9,S1w,S1s;E1,A11-9e,S1s|S2,E1n,A11-9e,S1s;E2,S2s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("メ", "[681,163;344,383],[;],[177,807;678,624]",
            "[S1;E1,S1s,S1w|S2,S1s,E1n,S1w;E2,S2s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("モ", "[257,230;139,511;442,283],[;;],[651,197;853,459;760,783]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S1e|S3,S2n,S1e,E1w;E3,S2s,S3e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヤ", "[163,438;367,161],[845,297(3);],[693,544;544,846]",
            "[S1;A11-3,S1e;E1,S1s,S1e,A11-3w|S2,A11-3n,S1e,E1w;E2,E1s,S2e,E1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ユ", "[299,320;127,719],[;],[629,620;878,673]",
            "[S1;E1,S1s,S1e|S2,S1s,E1w;E2,S1s,E1e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヨ", "[267,271;279,507;242,766],[;;],[699,671;663,481;732,731]",
            "[S1;E1,S1s,S1e|S2,S1s,E1n,E1w;E2,S1s,E1n,S2e|S3,E2s,E1w;E3,E2s,S2e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ラ", "[292,219;192,432],[;782,410(3)],[666,192;417,859]",
            "[S1;E1,S1e|S2,E1s,E1w;A21-3,E1s,S1e;E2,A21-3s,S2e,E1w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("リ", "[321,178;663,140],[;],[322,511;490,862]",
            "[S1;E1,S1s|S2,E1n,E1e;E2,E1s,S2w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ル", "[312,276;526,180],[;538,781(6)],[158,764;913,523]",
            "[S1;E1,S1s,S1w|S2,E1n,S1e;A21-6,S1s,S1e;E2,S1s,A21-6n,A21-6e]").ConfigureAwait(false);
            // レ's single (6) point gives A11-6, and E1 references it twice, as A11-6n and A11-6e,
            // as in し.
            await Migration_Live.EditKanaCordsAndRels("レ", "[312,190],[326,790(6)],[794,488]",
            "[S1;A11-6,S1s;E1,S1s,A11-6n,A11-6e]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ロ", "[198,298;260,302;310,720],[;;],[258,755;726,644;750,703]",
            "[S1;E1,S1s|S2,E1n;E2,S1s,S2e|S3,S1s,E2w;E3,E1e,S1s]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ワ", "[195,237;265,251],[;768,245(3)],[219,489;455,818]",
            "[S1;E1,S1s|S2,E1n;A21-3,E1n,S2e;E2,E1s,S2e,A21-3w]").ConfigureAwait(false);
            await Migration_Live.EditKanaCordsAndRels("ヲ", "[249,250;241,480;781,207],[;;],[721,213;670,445;444,837]",
            "[S1;E1,S1e|S2,E1s,E1w;E2,E1s,S2e|S3,S2n,S2e;E3,E2s,S1e,E2w]").ConfigureAwait(false);
            // This is the last call; the Task returned by FixCords completes only after this one
            // does. ン also gets a hint id in FixHintIDs, which this method does not call.
            await Migration_Live.EditKanaCordsAndRels("ン", "[238,232;246,803],[;],[426,348;853,394]",
            "[S1;E1,S1s,S1e|S2,E1s,E1w;E2,E1n,E1e]").ConfigureAwait(false);
        }
    }
}
