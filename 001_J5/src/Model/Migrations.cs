/*
 * Brings the local SQLite data up to the current migration number. `Migrate` reads
 * `settings.MYMIGRATIONNUM` once and walks numbered blocks in ascending order, running each block
 * whose threshold is above the stored number. Most blocks finish by calling
 * `DB.SetMigrationNumber`, so a later launch skips work already recorded. The data steps rewrite
 * kanji stroke coordinates and relative strings, correct word kana, English text and J strings,
 * re-key progress rows and add columns. The steps that add columns come before any step that
 * writes those columns. After the numbered blocks it always checks every word for an empty J value
 * and re-adds readings if one is found, then removes duplicate levels and groups on iOS.
 */
using J5.Model.Loader;
using J5.Model.SQLEntities;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using J5.Enumerations;
using J5.Extensions;
namespace J5.Model
{
    public static partial class Migration
    {
        #region Main Migration Function


        /// <summary>
        /// Every condition tests the number held in `settings` when the method started, not the
        /// numbers recorded along the way. For example, with `MYMIGRATIONNUM` = 1030, all blocks up
        /// to 1030 are skipped and every block from 1031 on runs in one pass. New steps must go at
        /// the end with a higher number, or databases already past that number will never run them.
        /// </summary>
        static async Task Migrate(SETTINGS settings)
        {
            // Logs the starting migration number, which shows which blocks this launch will run.
            App.Output($"MYMIGRATIONNUM num: {settings.MYMIGRATIONNUM}");
            // The `W` table must exist before any block reads or writes words. sqlite-net's
            // `CreateTableAsync` creates it when missing and leaves an existing table in place, so
            // this is harmless on every launch.
            await DB.Connection.CreateTableAsync<W>();

#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
            Task.Run(async delegate
            {
            });
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
            // Runs before the 1001 block and records no number of its own. Once a later block
            // records 1018 or higher it stops running.
            if (settings.MYMIGRATIONNUM < 1017)
            {
                // Failures here are logged and swallowed, so a bad coordinate string cannot stop
                // the numbered steps below.
                try
                {
                    // Only words with non-empty `CORDS` are rebuilt. Words without coordinates
                    // keep whatever `RELS` they already had.
                    var wordsWithCords = (await DB.GetWords()).Where(o => !String.IsNullOrEmpty(o.CORDS)).ToList();
                    // Recomputes each word's relatives string from its coordinate string in
                    // memory. Nothing is saved until the update below.
                    wordsWithCords.ForEach(o => o.RELS = RelativeMaker.Make(o.CORDS));
                    // Writes all the rebuilt words back in one `UpdateAllAsync` call.
                    await DB.UpdateAllAsync(wordsWithCords);
                }
                catch (Exception e)
                {
                    // Logs the exception and continues with the numbered blocks.
                    App.Output(e);
                }
            }
            if(settings.MYMIGRATIONNUM < 1001)
            {
                // Replaces the stored coordinate string for one kanji. The string has three
                // bracketed lists, each with one semicolon-separated entry per stroke; here there
                // are seven entries in each list.
                await MigrateKjCord("何", "[328,148;263,386;386,241;409,404;450,412;462,621;768,257],[;;;;;;],[121,496;262,847;876,200;425,641;606,569;626,607;619,835]");
                // Recorded right after its own work, so if a later block fails, this step is not
                // repeated.
                await DB.SetMigrationNumber(1001);
            }
            if (settings.MYMIGRATIONNUM < 1002)
            {
                await MigrateKjCord("回", "[193,219;224,236;366,392;394,408;405,577;254,776],[;;;;;],[234,818;774,820;390,609;597,554;610,564;745,753]");
                await DB.SetMigrationNumber(1002);
            }
            if (settings.MYMIGRATIONNUM < 1003)
            {
                // Runs once for databases below 1003. The number is recorded only after the call
                // completes.
                await FixTwentyYearNextReviews();
                await DB.SetMigrationNumber(1003);
            }
            if (settings.MYMIGRATIONNUM < 1004)
            {
                // Deletes eight word rows by hard-coded primary key, so it relies on those keys
                // naming the same rows on every device. Rows already gone are simply not matched.
                await DB.ExecuteAsync("DELETE FROM W WHERE PK = 352 OR PK = 731 OR PK = 2108 OR PK = 2974 OR PK = 435 OR PK = 814 OR PK = 2191 OR PK = 3057;");
                await DB.SetMigrationNumber(1004);
            }
            // This step also needs a cloud id that is neither null nor "NA". If the id is missing,
            // the number is not recorded here. Any later block that records a higher number then
            // skips this step for good.
            if (settings.iCloudUnid != null && settings.iCloudUnid!="NA" && settings.MYMIGRATIONNUM < 1005)
            {
                await FixUnlearnedWordsInReview(settings);
                await DB.SetMigrationNumber(1005);
            }

            if (settings.MYMIGRATIONNUM < 1006)
            {
                // Two kanji are updated in one step and recorded together. Their coordinates are
                // written again in the 1031 and 1033 blocks.
                await MigrateKjCord("館", "[292,139;310,171;295,290;173,402;227,503;235,617;190,440;357,694;670,128;503,256;545,276;566,406;613,421;609,563;613,690;608,850],[;;;;;;;;;;;;;;;;;],[107,374;434,285;298,350;395,626;356,490;349,606;356,788;437,826;671,215;492,376;838,327;565,874;772,501;792,544;811,788;826,833]");
                await MigrateKjCord("飛", "[238,206;761,207;686,306;461,252;345,287;289,392;150,546;787,551;713,660],[;;;;;;;;],[828,399;682,247;774,351;462,878;180,400;199,847;866,765;707,597;806,713]");
                await DB.SetMigrationNumber(1006);
            }
            if (settings.MYMIGRATIONNUM < 1008)
            {
                // Runs once for databases below 1008, recorded as 1008.
                await FixJ3PreviousLongReviewMultiplier();
                await DB.SetMigrationNumber(1008);
            }
            if (settings.MYMIGRATIONNUM < 1009)
            {
                await DB.SetMigrationNumber(1009);
            }
            if (settings.MYMIGRATIONNUM < 1010)
            {
                await MigrateKjCord("績", "[271,142;359,255;338,428;267,567;172,634;350,611;464,218;640,123;487,308;417,404;501,477;550,487;545,565;546,647;550,733;565,801;738,792],[133,343(9);130,546(9);;;;;;;;;;;;;;;],[212,378;327,501;397,533;266,859;107,795;397,733;814,189;642,341;798,282;878,370;501,747;798,737;754,553;751,635;747,722;437,876;848,871]");
                await DB.SetMigrationNumber(1010);
            }
            if (settings.MYMIGRATIONNUM < 1011)
            {
                // Looks up a progress record by its old cloud key. A null result means the record
                // does not exist and nothing is written.
                var monthlyProg = await DB.GetProg("毎月まいげつ");
                if(monthlyProg != null)
                {
                    // Only `CLOUDUNID` changes. The record's other fields are written back as
                    // loaded by `AddOrUpdateAsync`.
                    monthlyProg.CLOUDUNID = "毎月まいつき";
                    await DB.AddOrUpdateAsync(monthlyProg);
                }

                // Same re-keying as above for a second progress record, with the same null check.
                var yearlyProg = await DB.GetProg("毎年まいねん");
                if (yearlyProg != null)
                {
                    yearlyProg.CLOUDUNID = "毎年まいとし";
                    await DB.AddOrUpdateAsync(yearlyProg);
                }
            await DB.SetMigrationNumber(1011);
            }
            
            if (settings.MYMIGRATIONNUM < 1013)
            {
                await DB.SetMigrationNumber(1013);
            }
            if (settings.MYMIGRATIONNUM < 1015)
            {
                // Finds the word by both kanji and kana. If it is absent, the English update is
                // skipped.
                var japanesePerson = await DB.GetWord("日本人", "にほんじん");
                if(japanesePerson != null)
                {
                    // This English text is set again through `UpdateWordEnglish` in the 1028
                    // block.
                    japanesePerson.ENG = "Japanese person";
                    await DB.AddOrUpdateAsync(japanesePerson);
                }

                // The coordinate updates for 羽 and 細 do not depend on the word lookup above and
                // always run in this block.
                await MigrateKjCord("羽", "[147,217;204,323;159,682;522,208;563,311;552,650],[;;;;;],[257,810;313,423;347,542;644,816;670,402;726,507]");
                await MigrateKjCord("細", "[290,153;384,269;362,434;286,582;184,651;376,625;501,292;554,309;667,353;568,535;580,786],[144,352(9);142,554(9);;;;;;;;;],[221,389;351,510;425,539;286,862;119,802;427,743;530,811;819,811;667,729;773,520;766,774]");
                await DB.SetMigrationNumber(1015);
            }
            if (settings.MYMIGRATIONNUM < 1018)
            {
                // Coordinates go in before the relatives string in each pair, so the relatives
                // written next are the last value this block stores for that kanji. Keep that
                // order when adding pairs.
                await MigrateKjCord("馬", "[281,171;315,188;517,201;315,318;317,445;313,576;194,676;328,674;470,659;616,637],[;;;;;;;;;],[283,604;733,160;519,534;710,288;711,414;605,835;146,817;360,805;522,768;675,727]");
                // Stores a hand-written relatives string instead of deriving one with
                // `RelativeMaker`. Entries are separated by '|' and tokens within an entry by ';'.
                await MigrateKjRelatives("馬","[S1;E1,S1s|S2,E1n;E2,E1n,S2e|S3,E1n,S2e,E2w;E3,S3s,S2e,E2w|S4,E3n,E2s,S3w;E4,E3n,E3e|S5,E1n,E4s,S3w;E5,E1n,S3s,E3e|S6,E5s,S3w;E6,E1s,E1e|S7,E1s,E5w,E6n;E7,S7s,E5w|S8,E1s,S7e;E8,S8s|S9,E1s,S8e;E9,S9s|S10,E1s,S9e;E10,S10s]");

                await MigrateKjCord("駅", "[162,169;194,182;304,198;193,302;193,423;193,548;128,648;191,644;258,632;320,612;544,214;590,450;571,240;671,474],[;;;;;;;;;;;;;],[163,571;437,159;304,513;415,282;416,404;266,820;105,784;208,760;289,727;359,688;800,402;819,434;463,845;876,837]");
                // 駅 reuses 馬's relatives string as its first part and adds four more entries.
                await MigrateKjRelatives("駅", "[S1;E1,S1s|S2,E1n;E2,E1n,S2e|S3,E1n,S2e,E2w;E3,S3s,S2e,E2w|S4,E3n,E2s,S3w;E4,E3n,E3e|S5,E1n,E4s,S3w;E5,E1n,S3s,E3e|S6,E5s,S3w;E6,E1s,E1e|S7,E1s,E5w,E6n;E7,S7s,E5w|S8,E1s,S7e;E8,S8s|S9,E1s,S8e;E9,S9s|S10,E1s,S9e;E10,S10s|S11,E1n,S1e;E11,S11s,S11e|S12,S11s,S3e,E11w;E12,E11w,S11s|S13,E1n,S1e;E13,S13s,S1e,S12w|S14,S3e,S11s;E14,S14s,S14e]");

                await DB.SetMigrationNumber(1018);
            }
            if (settings.MYMIGRATIONNUM < 1019)
            {
                await MigrateKjCord("分", "[387,181;550,151;293,496;444,521],[;;;],[140,487;860,465;456,813;214,845]");
                await MigrateKjRelatives("分", "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e|S3,S1s,E1e,S2w;E3,S3s,S3e,E2w|S4,E3n,S1s,S3e;E4,S4s,S1w]");

                await MigrateKjCord("内", "[195,321;223,332;503,147;492,443],[;;;],[217,839;611,822;310,636;691,605]");
                await MigrateKjRelatives("内", "[S1;E1,S1s|S2,E1n;E2,S2s,S2e|S3,S1n,S2e;E3,E2n,S2s,S3w|S4,E3n,S3s,E3e;E4,E2n,S4s,S3e]");

                // Only the relatives of 究 change here. Its stored coordinates are left as they
                // are.
                await MigrateKjRelatives("究", "[S1;E1|S2,S1w;E2,E1s,S1w|S3,S1w;E3,S1s,E1e|S4,S1s,S3e,E3w;E4,S4s,S4w|S5,E4n,S1s,S4e,E3w;E5,S3s,S5e|S6,S3s,S3e,E5w;E6,E4s,S4w|S7,E6n,E5s,S6w;A71-6,E4s;E7,E4s,S5e]");

                await MigrateKjCord("解", "[264,140;280,190;190,340;222,344;321,355;223,482;218,632;543,194;663,208;599,464;607,543;537,700;713,438],[;415,181(3);;;;;;;;;;;],[117,328;340,299;136,839;343,829;322,597;425,464;425,614;703,358;536,390;538,618;845,526;877,673;715,876]");
                await MigrateKjRelatives("解","[S1;E1,S1s|S2,E1e;A21-3,S1e;E2,S1s,E1e|S3,A21-s,A21-w;E3,S3s,E2w|S4,E3n,S2s,A21-w;E4,S4s,S3e|S5,E4n,S2s,E3e;E5,E4n,S5s,E3e|S6,E4n,E1s,A21-w;E6,E4n,E2s,S1e|S7,E4n,E6s,A21-w;E7,E4n,S5s,S1e|S8,S5n,E4e;E8,E5n,S8s,S8e|S9,E6n;E9,E5n,S9s,E4e,E8w|S10,S7n,E2s;E10,E4n,S10s,E4e,E8w|S11,E4n,E9s;E11,E4n,E8s,S9e|S12,S11s,E4e,E8w;E12,E4n,S6s,E8e|S13,E5n,S9s,S8e,E12w;E13,S12s,S8e,E12w]");

                await MigrateKjCord("青", "[226,227;493,123;262,324;147,435;331,512;352,525;356,622;359,726],[;;;;;;;],[763,192;494,404;730,294;859,387;332,872;554,848;664,603;660,708]");
                await MigrateKjRelatives("青", "[S1;E1,S1e|S2,S1e,E1w;E2,S1s,S1e,E1w|S3,S2s,S2w;E3,S2s,E2e|S4,S1s,S2w;E4,S1s,E2e|S5,S3s,S4e,S2w;E5,S5s,S4e,S2w|S6,E5n,S3s,S4e,E3w;E6,S6s,S6e,E3w|S7,E6n,S4s,S4e,E6w;E7,E6n,S4s,E2e,E4w|S8,S6s,S4e,E6w;E8,E5n,S6s,E2e,E4w]");

                // Only relatives are set for 後. Its coordinates are not touched in this block.
                await MigrateKjRelatives("後", "[S1;E1,S1w|S2,S1s,E1e;E2,S2s,S1w|S3,E1s;E3,E2s|S4,E1n,S2e;A41-9,S3n,E3e;A42-9,S3n,E3e;E4,E2n,S1s,S2e|S5,S3n,E4e;A51-9,E3n,E1s,E3e,S4w;E5,E3n,S5s,E4e|S6,E2n,S1s,E4e;E6,E3n,E1s,S4e|S7,E3n,S6s,S2e,S6w;E7,E2s,E1e,S7w|S8,E3n,S6s,E7e,S6w;A81-3,E3n,S6s;E8,S8s,E3e,S4w|S9,E3n,A51-s,S2e,S6w;E9,S9s,S4e]");

                await DB.SetMigrationNumber(1019);
            }
            if (settings.MYMIGRATIONNUM < 1020)
            {
                await MigrateKjCord("刈", "[423,188;171,355;606,277;804,169],[;;;],[146,808;477,629;608,635;650,826]");
                await MigrateKjRelatives("刈", "[S1;E1,S1s,S1w|S2,E1n,S1s,S1w;E2,E1n,S2s,S2e|S3,E2n,S1e;E3,E1n,S2s,S1e|S4,S2n,E3e;E4,E3s,E2e,S4w]");

                await MigrateKjCord("気", "[332,137;312,237;273,358;172,483;505,529;248,571],[;;;826,862(6);;],[172,335;722,199;630,321;862,715;165,862;522,785]");
                await MigrateKjRelatives("気", "[S1;E1,S1s,S1w|S2;E2,S1e|S3,E2s,E2w;E3,S1s,S1e|S4,E3s,S1w;A41-6,S3s,E3e;E4,S4s|S5,E4n,S3s,S1e;E5,S5s,S1w|S6,A41-n,S3s,S5w;E6,S6s,S1e,E2w]");

                await MigrateKjCord("私", "[414,161;131,422;311,232;281,488;344,508;646,229;711,528],[;;;;;476,810(9);],[161,252;464,384;311,864;116,714;451,584;775,746;858,825]");
                await MigrateKjRelatives("私", "[S1;E1,S1w|S2,E1s,S1w;E2,S1s,E1e|S3,E2n,S2e,E2w;E3,S2s,S2e,E2w|S4,E3n,E1s,E2w;E4,S4s,S4w|S5,E4n,E1s,E1e;E5,E3n,S2s,S4e|S6,E2n,E2e;A61-9,E2s,S3e;E6,S6s,A61-e|S7,E4n,E1s,A61-e;E7,S7s,S7e]");

                await MigrateKjCord("多", "[457,137;462,183;361,290;586,443;585,496;463,606],[;642,183(3);;;775,502(3);],[226,341;218,553;460,370;315,660;288,874;566,694]");
                await MigrateKjRelatives("多", "[S1;E1,S1s,S1w|S2,E1n,E1e;A21-3,E1n,S1e;E2,E1s|S3,S1s;E3,S3s,S3e|S4,S3s,S3e;E4,S4s,S4w|S5,E4n,S1s,S3e;A51-3,S1s,S4e;E5,E4s|S6,E5n,S4s,A21-w;E6,E5n,A51-s,S3e]");


                await DB.SetMigrationNumber(1020);
            }
            if (settings.MYMIGRATIONNUM < 1021)
            {
                // The revamp runs in its own step before the 1022 duplicate fix, which cleans up
                // after it. Keep the two in this order.
                await RunRevampMigration();
                await DB.SetMigrationNumber(1021);
            }
            if (settings.MYMIGRATIONNUM < 1022)
            {
                await FixRevampDuplicateWordAdditions();
                await DB.SetMigrationNumber(1022);
            }
            if (settings.MYMIGRATIONNUM < 1023)
            {
                // Sets `MAINFONT` on every settings row, since there is no `WHERE` clause.
                await DB.ExecuteAsync("UPDATE SETTINGS SET MAINFONT = 1;");
                // Adds column J to `W` as text with an empty default. Every later J write,
                // including the `AddReadings` steps and `AddJToWord`, depends on this column.
                await DB.AddColumnToTable("W", "J", SqliteColumnType.TEXT, "");
                // Each call passes the kanji, a current kana and a replacement kana. The dots
                // split the kana into the segments that `AddJToWord` later pairs with kanji. For
                // example, 足し算 goes from たしざん to た.し.ざん.
                await UpdateWordKana("何本", "なん.ぼん", "なん.ほん");
                await UpdateWordKana("下手", "へ.た", "へた");
                await UpdateWordKana("お土産", "おみやげ", "お.みやげ");
                await UpdateWordKana("スピード違反", "いはん", "スピード.い.はん");
                await UpdateWordKana("可愛がる", "かわいがる", "か.わい.がる");
                await UpdateWordKana("老人ホーム", "ろうじんホーム", "ろう.じん.ホーム");
                await UpdateWordKana("突き当り", "つきあたり", "つ.き.あ.たり");
                await UpdateWordKana("観光スポット", "かんこうスポット", "かん.こう.スポット");
                await UpdateWordKana("真っ青", "まっさお", "ま.っ.さお");
                await UpdateWordKana("自動ドア", "じどうドア", "じ.どう.ドア");
                await UpdateWordKana("電子レンジ", "でんしレンジ", "でん.し.レンジ");
                await UpdateWordKana("坊っちゃん", "ぼ.っちゃん", "ぼっ.ちゃん");
                await UpdateWordKana("足し算", "たしざん", "た.し.ざん");
                await UpdateWordKana("割り算", "わりざん", "わ.り.ざん");
                await UpdateWordKana("引き算", "ひきざん", "ひ.き.ざん");
                await UpdateWordKana("お年玉", "としだま", "お.とし.だま");
                await UpdateWordKana("高層ビル", "こうそうビル", "こう.そう.ビル");
                await UpdateWordKana("かけ算", "ざん.", "かけ.ざん");
                await DB.SetMigrationNumber(1024);


                // Renames the kanji text of every `W` row that matches exactly. Other rows are
                // untouched.
                await DB.ExecuteAsync("Update W Set KJ = '宣う' WHERE KJ = '宣ふ'");
                // Sets 矛's relatives. The 1030 block writes a longer string for 矛 again, and on a
                // database passing both blocks the later one is what remains.
                await MigrateKjRelatives("矛","[S1;A11-3;E1,S1s,S1e|S2,S1e,E1w;E2,S2s,S2e|S3,E1s,S1w;A31-3,S2s;E3,E1e,S3e|S4,E1s,S2e;A41-6,S4s;E4,S4s,S4w|S5,E4n,E2s,E4e;E5,E3s,S1w,S5w,S5s]");


                await DB.SetMigrationNumber(1023);
            }
            if (settings.MYMIGRATIONNUM < 1024)
            {
                // Readings are split into four numbered steps by level group, so each finished
                // group is recorded and not redone.
                await AddReadings_N5_N4();
                await DB.SetMigrationNumber(1024);
            }
            if (settings.MYMIGRATIONNUM < 1025)
            {
                await AddReadings_N3();
                await DB.SetMigrationNumber(1025);
            }
            if (settings.MYMIGRATIONNUM < 1026)
            {
                await AddReadings_N2();
                await DB.SetMigrationNumber(1026);
            }
            if (settings.MYMIGRATIONNUM < 1027)
            {
                await AddReadings_N1();
                await DB.SetMigrationNumber(1027);
            }
            if (settings.MYMIGRATIONNUM< 1028)
            {
                // Later blocks log their number before starting, which shows in the output which
                // step was running if one fails.
                App.Output("Migrating..  1028");
                // Applies the same English text as the 1015 block, this time through
                // `UpdateWordEnglish`.
                await UpdateWordEnglish("日本人", "にほんじん", "Japanese person");
                // The string compared here is exactly "j3". Those installs get their level titles
                // set and the old-data reading sets. Every other install gets individual word
                // fixes and `AddMissingReadings`.
                if (settings.InstalledVersion == "j3")
                {
                    // Each call sets the title for a hard-coded level id, so the ids must match
                    // that install's level rows.
                    await DB.SetLevelTitle(11, "Level 4");
                    await DB.SetLevelTitle(23, "Level 1");
                    await DB.SetLevelTitle(24, "Level 5");
                    await DB.SetLevelTitle(21, "Group 1");
                    await DB.SetLevelTitle(27, "Group 2");
                    await DB.SetLevelTitle(15, "Group 6");
                    await DB.SetLevelTitle(9, "Group 7");
                    await DB.SetLevelTitle(22, "Group 3");
                    await DB.SetLevelTitle(10, "Group 5");
                    await DB.SetLevelTitle(18, "Group 6");
                    await DB.SetLevelTitle(16, "Group 8");
                    await DB.SetLevelTitle(14, "Group 1");
                    await DB.SetLevelTitle(20, "Group 6");
                    await DB.SetLevelTitle(8, "Group 12");
                    await DB.SetLevelTitle(12, "Group 13");
                    await DB.SetLevelTitle(17, "Group 14");
                    await DB.SetLevelTitle(25, "Group 16");
                    await DB.SetLevelTitle(26, "Group 17");
                    await DB.SetLevelTitle(36, "Group 18");
                    // The four old-data reading sets run in the same level order as the regular
                    // ones.
                    await AddReadings_OLDDATA_N5_N4();
                    await AddReadings_OLDDATA_N3();
                    await AddReadings_OLDDATA_N2();
                    await AddReadings_OLDDATA_N1();
                }
                else
                {
                    // A single entry for 辣 has its kana, English and type fields replaced in one
                    // call.
                    await UpdateWordAllData("辣", "からい", "辣", "らつ", "pungent; spicy", "not standalone");


                    await UpdateWordKana("賄賂", "ワイロ", "わいろ");
                    await AddMissingReadings();
                }
                await DB.SetMigrationNumber(1028);
            }
            if (settings.MYMIGRATIONNUM < 1029)
            {
                App.Output("Migrating..  1029");
                // Compares against the literal text "NULL", not a database null. Only installs
                // storing that string get their sync state reset.
                if(settings.iCloudUnid == "NULL")
                {
                    // Clears every progress field, including levels, cram flags, next-review dates
                    // and pass counts, on all PROG rows with id above zero. The learning state of
                    // those installs is reset.
                    await DB.ExecuteAsync("UPDATE PROG SET ETOK_CRAM = NULL, ETOK_LEVEL = NULL, GRAM_CRAM = NULL, GRAM_LEVEL = NULL, KTOE_CRAM = NULL, KTOE_LEVEL = NULL, KJTOKE_CRAM = NULL, KJTOKE_LEVEL = NULL, LEARNED = NULL, NEEDSR = NULL, TEMPR = NULL, PN = NULL, ETOK_NEXTR = NULL, ETOK_PASS = NULL, GRAM_NEXTR = NULL, GRAM_PASS = NULL, KTOE_NEXTR = NULL, KTOE_PASS = NULL, KJTOKE_NEXTR = NULL, KJTOKE_PASS = NULL, LASTMODIFIED = NULL WHERE id > 0");
                    // Clears the cloud and server ids and sets the sync version to 0. The `WHERE`
                    // clause repeats the "NULL" check at the SQL level.
                    await DB.ExecuteAsync("UPDATE SETTINGS SET iCloudUnid = NULL, ServerUserID = NULL, ServerSyncVersion = 0 WHERE ICLOUDUNID = 'NULL'");
                }
                await DB.SetMigrationNumber(1029);
            }
            if (settings.MYMIGRATIONNUM < 1030)
            {
                App.Output("Migrating..  1030");
                // Replaces the relatives of 勇 and 矛. For 矛, this supersedes the string written in
                // the 1023 block.
                await MigrateKjRelatives("勇","[S1;A11-3;E1,A11-s,S1e,A11-w,S1s|S2,E1w;E2,S1s,S2e,A11-w,S2s|S3,S1s,S2w;E3,S3s,E2w|S4,E3n,S1s,E2w;E4,S4s,E1e,S4e|S5,E4n,S2s,S2e,A11-w;E5,S5s,S2e,A11-w|S6,E3n,S3s,S5w;E6,E4n,E2s,E1e,S6e|S7,E6s,S5w;E7,E6s,E1e,S7e|S8,E3s,S1w;E8,S8s,S2e,A11-w,S8e|S9,E8n,S6s,S2e,A11-w;E9,S8s,S9w]");
                await MigrateKjRelatives("矛", "[S1;A11-3;E1,S1s,S1e,A11-w|S2,A11-s,S1e,E1w;E2,S2s,S2e,A11-w|S3,E1s,S1w;A31-3,S2s,A11-3e;E3,A31-s,E1e,A31-w,S3e|S4,E1s,S2e,A11-w;E4,E3s,S3e,S4w,S4s|S5,E4n,E2s,E4e,A11-w;E5,E3s,S1w,S5w,S5s]");
                await DB.SetMigrationNumber(1030);
            }
            if (settings.MYMIGRATIONNUM < 1031)
            {
                App.Output("Migrating..  1031");
                // Rewrites coordinates and relatives already set in the 1006 and 1019 blocks, so
                // databases that ran those blocks earlier get the values again. A database
                // starting below 1006 runs both in order.
                await MigrateKjCord("館", "[292,139;310,171;295,290;173,402;227,503;235,617;190,440;357,694;670,128;503,256;545,276;566,406;613,421;609,563;613,690;608,850],[;;;;;;;;;;;;;;;;;],[107,374;434,285;298,350;395,626;356,490;349,606;356,788;437,826;671,215;492,376;838,327;565,874;772,501;792,544;811,788;826,833]");
                await MigrateKjCord("分", "[387,181;550,151;293,496;444,521],[;;;],[140,487;860,465;456,813;214,845]");
                await MigrateKjRelatives("分", "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e|S3,S1s,E1e,S2w;E3,S3s,S3e,E2w|S4,E3n,S1s,S3e;E4,S4s,S1w]");
                // Each J string puts the kana segment for every kanji in brackets after it. For
                // example, 入門 with kana にゅう.もん becomes 入[にゅう]門[もん]. Trailing kana such as てる stay
                // outside the brackets.
                await AddJToWord("建てる", "た.てる", "建[た]てる");
                await AddJToWord("門", "もん", "門[もん]");
                await AddJToWord("入門", "にゅう.もん", "入[にゅう]門[もん]");
                await AddJToWord("個人的", "こ.じん.てき", "個[こ]人[じん]的[てき]");
                await AddJToWord("丈夫", "じょう.ぶ", "丈[じょう]夫[ぶ]");
                await AddJToWord("卒業", "そつ.ぎょう", "卒[そつ]業[ぎょう]");
                await AddJToWord("独身", "どく.しん", "独[どく]身[しん]");
                await AddJToWord("素敵", "す.てき", "素[す]敵[てき]");
                await AddJToWord("緊張", "きん.ちょう", "緊[きん]張[ちょう]");
                await AddJToWord("凄い", "すご.い", "凄[すご]い");
                await DB.SetMigrationNumber(1031);
            }
            if (settings.MYMIGRATIONNUM < 1032)
            {
                App.Output("Migrating..  1032");
                // Repeats coordinate strings used in the 1010 and 1015 blocks, then sets more
                // kanji. The pairs from 馬 onward repeat the 1018 to 1020 values.
                await MigrateKjCord("細", "[290,153;384,269;362,434;286,582;184,651;376,625;501,292;554,309;667,353;568,535;580,786],[144,352(9);142,554(9);;;;;;;;;],[221,389;351,510;425,539;286,862;119,802;427,743;530,811;819,811;667,729;773,520;766,774]");

                await MigrateKjCord("績", "[271,142;359,255;338,428;267,567;172,634;350,611;464,218;640,123;487,308;417,404;501,477;550,487;545,565;546,647;550,733;565,801;738,792],[133,343(9);130,546(9);;;;;;;;;;;;;;;],[212,378;327,501;397,533;266,859;107,795;397,733;814,189;642,341;798,282;878,370;501,747;798,737;754,553;751,635;747,722;437,876;848,871]");

                await MigrateKjCord("績", "[271,142;359,255;338,428;267,567;172,634;350,611;464,218;640,123;487,308;417,404;501,477;550,487;545,565;546,647;550,733;565,801;738,792],[133,343(9);130,546(9);;;;;;;;;;;;;;;],[212,378;327,501;397,533;266,859;107,795;397,733;814,189;642,341;798,282;878,370;501,747;798,737;754,553;751,635;747,722;437,876;848,871]");

                await MigrateKjCord("尽", "[281,208;347,388;313,252;540,420;399,574;356,759],[;;;;;],[701,319;726,361;142,760;846,725;558,654;565,861]");

                // 随's middle list holds several '|'-separated entries in one stroke slot. The
                // format is read by code not shown here, so keep such strings exactly as written.
                await MigrateKjCord("随", "[133,189;235,361;165,230;697,139;530,275;618,415;644,390;659,492;664,600;376,241;380,479;353,789],[304,188(3);317,529(3);;;;;;;;;470,482(3)|470,482(3)|430,598(9)|430,598(9)|475,660(3);],[256,327;226,539;165,871;525,515;864,242;619,750;741,746;765,480;768,590;465,327;423,726;842,858]");

                await MigrateKjCord("湧", "[177,178;123,367;149,816;422,178;491,232;393,316;445,329;591,358;451,429;460,532;356,668;592,580],[;;;735,159(3);;;;;;;823,696(3);],[274,249;221,440;267,590;625,251;583,276;415,558;780,534;591,485;741,405;734,513;620,834;346,867]");

                await MigrateKjCord("捻", "[123,342;246,143;116,583;615,141;644,182;539,347;473,467;437,693;516,667;613,641;786,625],[;;;;;;754,443(3);;;;],[347,312;133,836;364,475;382,400;866,374;690,331;672,581;407,839;785,757;699,671;876,714]");

                await MigrateKjCord("馬", "[281,171;315,188;517,201;315,318;317,445;313,576;194,676;328,674;470,659;616,637],[;;;;;;;;;],[283,604;733,160;519,534;710,288;711,414;605,835;146,817;360,805;522,768;675,727]");
                await MigrateKjRelatives("馬", "[S1;E1,S1s|S2,E1n;E2,E1n,S2e|S3,E1n,S2e,E2w;E3,S3s,S2e,E2w|S4,E3n,E2s,S3w;E4,E3n,E3e|S5,E1n,E4s,S3w;E5,E1n,S3s,E3e|S6,E5s,S3w;E6,E1s,E1e|S7,E1s,E5w,E6n;E7,S7s,E5w|S8,E1s,S7e;E8,S8s|S9,E1s,S8e;E9,S9s|S10,E1s,S9e;E10,S10s]");

                await MigrateKjCord("駅", "[162,169;194,182;304,198;193,302;193,423;193,548;128,648;191,644;258,632;320,612;544,214;590,450;571,240;671,474],[;;;;;;;;;;;;;],[163,571;437,159;304,513;415,282;416,404;266,820;105,784;208,760;289,727;359,688;800,402;819,434;463,845;876,837]");
                await MigrateKjRelatives("駅", "[S1;E1,S1s|S2,E1n;E2,E1n,S2e|S3,E1n,S2e,E2w;E3,S3s,S2e,E2w|S4,E3n,E2s,S3w;E4,E3n,E3e|S5,E1n,E4s,S3w;E5,E1n,S3s,E3e|S6,E5s,S3w;E6,E1s,E1e|S7,E1s,E5w,E6n;E7,S7s,E5w|S8,E1s,S7e;E8,S8s|S9,E1s,S8e;E9,S9s|S10,E1s,S9e;E10,S10s|S11,E1n,S1e;E11,S11s,S11e|S12,S11s,S3e,E11w;E12,E11w,S11s|S13,E1n,S1e;E13,S13s,S1e,S12w|S14,S3e,S11s;E14,S14s,S14e]");

                await MigrateKjCord("分", "[387,181;550,151;293,496;444,521],[;;;],[140,487;860,465;456,813;214,845]");
                await MigrateKjRelatives("分", "[S1;E1,S1s,S1w|S2,E1n,S1e;E2,S1s,S2e|S3,S1s,E1e,S2w;E3,S3s,S3e,E2w|S4,E3n,S1s,S3e;E4,S4s,S1w]");

                await MigrateKjCord("内", "[195,321;223,332;503,147;492,443],[;;;],[217,839;611,822;310,636;691,605]");
                await MigrateKjRelatives("内", "[S1;E1,S1s|S2,E1n;E2,S2s,S2e|S3,S1n,S2e;E3,E2n,S2s,S3w|S4,E3n,S3s,E3e;E4,E2n,S4s,S3e]");

                await MigrateKjRelatives("究", "[S1;E1|S2,S1w;E2,E1s,S1w|S3,S1w;E3,S1s,E1e|S4,S1s,S3e,E3w;E4,S4s,S4w|S5,E4n,S1s,S4e,E3w;E5,S3s,S5e|S6,S3s,S3e,E5w;E6,E4s,S4w|S7,E6n,E5s,S6w;A71-6,E4s;E7,E4s,S5e]");

                await MigrateKjCord("解", "[264,140;280,190;190,340;222,344;321,355;223,482;218,632;543,194;663,208;599,464;607,543;537,700;713,438],[;415,181(3);;;;;;;;;;;],[117,328;340,299;136,839;343,829;322,597;425,464;425,614;703,358;536,390;538,618;845,526;877,673;715,876]");
                await MigrateKjRelatives("解","[S1;E1,S1s|S2,E1e;A21-3,S1e;E2,S1s,E1e|S3,A21-s,A21-w;E3,S3s,E2w|S4,E3n,S2s,A21-w;E4,S4s,S3e|S5,E4n,S2s,E3e;E5,E4n,S5s,E3e|S6,E4n,E1s,A21-w;E6,E4n,E2s,S1e|S7,E4n,E6s,A21-w;E7,E4n,S5s,S1e|S8,S5n,E4e;E8,E5n,S8s,S8e|S9,E6n;E9,E5n,S9s,E4e,E8w|S10,S7n,E2s;E10,E4n,S10s,E4e,E8w|S11,E4n,E9s;E11,E4n,E8s,S9e|S12,S11s,E4e,E8w;E12,E4n,S6s,E8e|S13,E5n,S9s,S8e,E12w;E13,S12s,S8e,E12w]");

                await MigrateKjCord("青", "[226,227;493,123;262,324;147,435;331,512;352,525;356,622;359,726],[;;;;;;;],[763,192;494,404;730,294;859,387;332,872;554,848;664,603;660,708]");
                await MigrateKjRelatives("青", "[S1;E1,S1e|S2,S1e,E1w;E2,S1s,S1e,E1w|S3,S2s,S2w;E3,S2s,E2e|S4,S1s,S2w;E4,S1s,E2e|S5,S3s,S4e,S2w;E5,S5s,S4e,S2w|S6,E5n,S3s,S4e,E3w;E6,S6s,S6e,E3w|S7,E6n,S4s,S4e,E6w;E7,E6n,S4s,E2e,E4w|S8,S6s,S4e,E6w;E8,E5n,S6s,E2e,E4w]");

                await MigrateKjRelatives("後", "[S1;E1,S1w|S2,S1s,E1e;E2,S2s,S1w|S3,E1s;E3,E2s|S4,E1n,S2e;A41-9,S3n,E3e;A42-9,S3n,E3e;E4,E2n,S1s,S2e|S5,S3n,E4e;A51-9,E3n,E1s,E3e,S4w;E5,E3n,S5s,E4e|S6,E2n,S1s,E4e;E6,E3n,E1s,S4e|S7,E3n,S6s,S2e,S6w;E7,E2s,E1e,S7w|S8,E3n,S6s,E7e,S6w;A81-3,E3n,S6s;E8,S8s,E3e,S4w|S9,E3n,A51-s,S2e,S6w;E9,S9s,S4e]");

                await MigrateKjCord("刈", "[423,188;171,355;606,277;804,169],[;;;],[146,808;477,629;608,635;650,826]");
                await MigrateKjRelatives("刈", "[S1;E1,S1s,S1w|S2,E1n,S1s,S1w;E2,E1n,S2s,S2e|S3,E2n,S1e;E3,E1n,S2s,S1e|S4,S2n,E3e;E4,E3s,E2e,S4w]");

                await MigrateKjCord("気", "[332,137;312,237;273,358;172,483;505,529;248,571],[;;;826,862(6);;],[172,335;722,199;630,321;862,715;165,862;522,785]");
                await MigrateKjRelatives("気", "[S1;E1,S1s,S1w|S2;E2,S1e|S3,E2s,E2w;E3,S1s,S1e|S4,E3s,S1w;A41-6,S3s,E3e;E4,S4s|S5,E4n,S3s,S1e;E5,S5s,S1w|S6,A41-n,S3s,S5w;E6,S6s,S1e,E2w]");

                await MigrateKjCord("私", "[414,161;131,422;311,232;281,488;344,508;646,229;711,528],[;;;;;476,810(9);],[161,252;464,384;311,864;116,714;451,584;775,746;858,825]");
                await MigrateKjRelatives("私", "[S1;E1,S1w|S2,E1s,S1w;E2,S1s,E1e|S3,E2n,S2e,E2w;E3,S2s,S2e,E2w|S4,E3n,E1s,E2w;E4,S4s,S4w|S5,E4n,E1s,E1e;E5,E3n,S2s,S4e|S6,E2n,E2e;A61-9,E2s,S3e;E6,S6s,A61-e|S7,E4n,E1s,A61-e;E7,S7s,S7e]");

                await MigrateKjCord("多", "[457,137;462,183;361,290;586,443;585,496;463,606],[;642,183(3);;;775,502(3);],[226,341;218,553;460,370;315,660;288,874;566,694]");
                await MigrateKjRelatives("多", "[S1;E1,S1s,S1w|S2,E1n,E1e;A21-3,E1n,S1e;E2,E1s|S3,S1s;E3,S3s,S3e|S4,S3s,S3e;E4,S4s,S4w|S5,E4n,S1s,S3e;A51-3,S1s,S4e;E5,E4s|S6,E5n,S4s,A21-w;E6,E5n,A51-s,S3e]");

                await DB.SetMigrationNumber(1032);
            }
            if (settings.MYMIGRATIONNUM < 1033)
            {
                App.Output("Migrating..  1033");
                // Rewrites 飛's coordinates again, with the same string as the 1006 block.
                await MigrateKjCord("飛", "[238,206;761,207;686,306;461,252;345,287;289,392;150,546;787,551;713,660],[;;;;;;;;],[828,399;682,247;774,351;462,878;180,400;199,847;866,765;707,597;806,713]");

                // The word is found by kanji and kana. The update below matches on `KJ` alone, so
                // every row with the kanji 回す is changed.
                var word = await DB.GetWord("回す", "まわ.す");
                if(word!=null)
                {
                    // The relatives are computed from the same coordinate string that the SQL
                    // below stores in `CORDS`, which keeps `CORDS` and `RELS` consistent for these
                    // rows.
                    var newRels = RelativeMaker.Make("[193,219;224,236;366,392;394,408;405,577;254,776],[;;;;;],[234,818;774,820;390,609;597,554;610,564;745,753]");
                    // Sets `FIRSTSINGLEKJ`, `CORDS` and `RELS` in one statement. The computed
                    // relatives are inserted into the SQL text directly.
                    await DB.ExecuteAsync("Update W Set FIRSTSINGLEKJ = 1, CORDS = '[193,219;224,236;366,392;394,408;405,577;254,776],[;;;;;],[234,818;774,820;390,609;597,554;610,564;745,753]', RELS = '" + newRels + "' WHERE KJ = '回す'");
                }
                // The `AUDIOFILE` column must exist before the four audio steps below write to it.
                await DB.AddColumnToTable("W", "AUDIOFILE", SqliteColumnType.TEXT, "");
                // Audio file names are added by level group in the same order as the readings.
                await AddAudioFiles_N5_N4();
                await AddAudioFiles_N3();
                await AddAudioFiles_N2();
                await AddAudioFiles_N1();
                await DB.SetMigrationNumber(1033);
            }

            if (settings.MYMIGRATIONNUM < 1038)
            {
                App.Output("Migrating..  1038");

                // Replaces the kana of the word 亀.
                await UpdateWordKana("亀", "かみ", "かめ");



                await DB.SetMigrationNumber(1038);
            }


            if (settings.MYMIGRATIONNUM < 1039)
            {
                App.Output("Migrating..  1039");
                // Adds `VIBRATEONWRONG` as an integer column with a default of "1", so existing
                // settings rows get a value.
                await DB.AddColumnToTable("SETTINGS", "VIBRATEONWRONG", SqliteColumnType.INTEGER, "1");
                await DB.SetMigrationNumber(1039);
            }
            
            
            if (settings.MYMIGRATIONNUM < 1040)
            {
                App.Output("Migrating..  1040");
                // Both kanji/kana pairs are identical, so the word keeps its key. Only the English
                // text and the last field are replaced.
                await UpdateWordAllData("上げる", "あ.げる", "上げる", "あ.げる", "to raise", "Transitive Verb");
                await UpdateWordAllData("上がる", "あ.がる", "上がる", "あ.がる", "to rise", "Intransitive Verb");
                await DB.SetMigrationNumber(1040);
            }

            if (settings.MYMIGRATIONNUM < 1041)
            {
                App.Output("Migrating..  1041");

                // Replaces the relatives of 友 and the kana of 何分 in one recorded step.
                await MigrateKjRelatives("友", "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S2w,S2s|S3,E2n,S1s,S1e,E1w;A31-3,E2n,S1s,E1w;E3,S3s,S2w|S4,E2n,S1s,S1e,A31-w;E4,S4s,A31-e,S4e]");
                await UpdateWordKana("何分", "なんぶん", "なんぷん");


                await DB.SetMigrationNumber(1041);
            }


            if (settings.MYMIGRATIONNUM < 1042)
            {
                App.Output("Migrating..  1042");
                // Re-keys progress rows to the new cloud key to match the kana change made for 何本
                // in the 1023 block. Rows with any other key are untouched.
                await DB.ExecuteAsync("Update Prog Set CLOUDUNID = '何本|なんほん' WHERE CLOUDUNID = '何本|なんぼん' OR CLOUDUNID = '何本|なんぼん'");
                // Replaces 気's relatives, overriding the strings written in the 1020 and 1032
                // blocks.
                await MigrateKjRelatives("気", "[S1;E1,S1s,S1w|S2;E2,S1e|S3,E2s,E2w;E3,S1s,S1e|S4,E3s,S1w;A41-6,S3s,S2e;E4,S4s|S5,E4n,S3s,S1e;E5,S5s,S1w|S6,A41-n,S3s,S5w;E6,S6s,S1e,E2w]");
                await MigrateKjRelatives("切", "[S1;E1,S1e|S2,E1n,S1e,E1w;E2,S1s,S2e,S2s|S3,S1n,S2e;A31-6,E2e;E3,E2s,S3e,A31-w,S3s|S4,S1n,S2s,S3e,A31-w;E4,E2s,S2e,E3w,S4w,S4s]");
                await DB.GetWordsWithKj("勇");
                // New coordinates for 勇 are written before its relatives, and the relatives string
                // replaces the one from the 1030 block.
                await MigrateKjCord("勇", "[304,178;384,231;268,317;303,331;499,336;309,431;322,531;203,667;493,579],[665,156(3);;;;;;;;],[526,261;517,291;295,558;726,529;502,494;707,406;697,510;537,843;198,868]");
                await MigrateKjRelatives("勇", "[S1;A11-3;E1,A11-s,S1e,A11-w,S1s|S2,E1w;E2,S1s,S2e,A11-w,S2s|S3,S1s,S2w;E3,S3s,E2w|S4,E3n,S1s,E2w;E4,S4s,E1e,S4e|S5,E4n,S2s,S2e,A11-w;E5,S5s,S2e,A11-w|S6,E3n,S3s,S5w;E6,E4n,E2s,E1e,S6e|S7,E6s,S5w;E7,E6s,E1e,S7e|S8,E3s,S1w;E8,S8s,S2e,A11-w,S8e|S9,E8n,S6s,S2e,A11-w;E9,S8s,S4w,S9w,S9s]");
                // Sets 院's relatives. The 1045 block writes a revised version of this string.
                await MigrateKjRelatives("院", "[S1;A11-3;E1,S1s,S1e|S2,S1s,S1e;A21-3;E2,S2s|S3,E1n,A11-w;E3,E2s,A11-w,S3s|S4,E1n,A21-e;E4,E1n,S4s,A21-e|S5,S2n,S4s,E1e,S4w;E5,A21-n,S5s,E1e,S4w|S6,A21-n,S4s,A21-e,S4w;E6,A21-n,E4s,S4e,S6e|S7,A21-n,S6s,A21-e,S4w;E7,A21-n,S6s,S4e,S7e|S8,E3n,S7s,E1e,S4w;E8,E3n,S7s,E7e,S8e|S9,E3n,S7s,S5e,E7w;E9,S9s,S2e,S6w,S9w|S10,E9n,S7s,S9e,E6w;E10,E9n,S9s,E7e,S10e,S10s]");


                await DB.SetMigrationNumber(1042);
            }

            if (settings.MYMIGRATIONNUM < 1043)
            {
                App.Output("Migrating..  1043");

                // A fresh `CordLoader` is handed to the loader to add a single vocabulary entry.
                var kjCordLoader = new CordLoader();
                var counter = 352; var hinban = 89;
                // Adds the word 文学 with its kanji, kana and English. The numeric arguments are the
                // hard-coded `hinban` and `counter` values set just above.
                await Loader.Loader.AddWordToGroup(new WebModels.Vocab
                {
                    KjAppKj = "文学",
                    KjAppK = "ぶん.がく",
                    KjAppEng = "literature",
                    KjAppSpecialType = "",
                },2,"",kjCordLoader, hinban, counter,"");
                
                // Sets the J string for the entry just added, using the same kanji and kana it was
                // created with.
                await AddJToWord("文学", "ぶん.がく", "文[ぶん]学[がく]");
                counter += 1;

                await DB.SetMigrationNumber(1043);
            }

            if (settings.MYMIGRATIONNUM < 1044)
            {
                App.Output("Migrating..  1044");

                // Loads every progress record so the filter below can run in memory.
                var progs = await DB.GetProgs();
                // An unset `DateTime` defaults to year 1. Any date after year 1000 counts as set,
                // and anything before it counts as empty.
                var minDate = new DateTime(1000, 1, 1);
                // Selects records that have an E-to-K next-review date but no K-to-E date. Each
                // copy is awaited synchronously inside `ForEach`, so the copies run one at a time
                // on this thread.
                progs.Where(o => o.ETOK_NEXTR > minDate && o.KTOE_NEXTR < minDate).ToList()
                    .ForEach(o => CopyEToKToKToE(o).GetAwaiter().GetResult());

                await DB.SetMigrationNumber(1044);
            }

            if (settings.MYMIGRATIONNUM < 1045)
            {
                App.Output("Migrating..  1045");
                // Keeps the first 文学 row the query returns and deletes every later one, leaving a
                // single entry. Which row survives depends on the query's order.
                var count = 0;
                (await DB.GetWordsWithKj("文学")).ForEach(o => {
                    if(count > 0)
                    {
                        DB.DeleteWord(o.PK);
                    }
                    count++;
                });

                // Replaces 院's relatives with a revised version of the 1042 string.
                await MigrateKjRelatives("院", "[S1;A11-3;E1,S1s,S1e|S2,S1s,S1e;A21-3;E2,S2s|S3,A11-w;E3,E2s,A11-w,S3s|S4,E1n,A21-e;E4,E1n,S4s,A21-e|S5,E2n,S4s,E1e,S4w;E5,S5s,E1e,S4w|S6,A21-n,S4s,A21-e,S4w;E6,A21-n,E4s,S4e,S6e|S7,A21-n,S6s,A21-e,S4w;E7,A21-n,S6s,S4e,S7e|S8,E3n,S7s,E1e,S4w;E8,E3n,S7s,E7e,S8e|S9,E3n,S7s,S5e,E7w;E9,S9s,S2e,S6w,S9w|S10,E9n,S7s,S9e,E6w;E10,E9n,S9s,E7e,S10e,S10s]");


                await DB.SetMigrationNumber(1045);
            }

            // From here on, the step number lives in one variable so the check, the log line and
            // the recorded number cannot drift apart. New steps reassign it before their block.
            var migrationNum = 1046;

            if (settings.MYMIGRATIONNUM < migrationNum)
            {
                App.Output($"Migrating..  {migrationNum}");

                // Replaces the J string of お土産 with a different bracket form than the 1023-era
                // kana.
                await AddJToWord("お土産", "お.みやげ", "お土産(みやげ)");
                await DB.SetMigrationNumber(migrationNum);
            }

            migrationNum = 1047;

            if (settings.MYMIGRATIONNUM < migrationNum)
            {
                App.Output($"Migrating..  {migrationNum}");

                // Clears `ADMINMODE` on every settings row.
                await DB.ExecuteAsync("UPDATE SETTINGS SET ADMINMODE = 0");
                await DB.SetMigrationNumber(migrationNum);
            }

            migrationNum = 1048;

            if (settings.MYMIGRATIONNUM < migrationNum)
            {
                // Sets coordinates for 蜂. This block writes no log line before starting.
                await MigrateKjCord("蜂", "[132,313;171,326;175,527;253,145;119,783;340,610;588,137;614,180;568,261;502,550;487,652;462,758;642,467],[;;;;;;;762,180(3);;;;;],[146,550;364,465;371,501;251,691;337,703;401,754;444,317;430,515;854,474;779,529;805,630;843,736;643,880]");

                await DB.SetMigrationNumber(migrationNum);
            }

            // Everything from here runs on every call of `Migrate`, whatever the migration number.
            // It loads all words each time.
            var allWords = await DB.GetAllWordsInOrder();
            //Check if all words have jreadings added

            bool anyNeedJ = false;
            // Visits every word, without stopping early, and raises the flag if any J is null or
            // empty.
            allWords.ForEach(o => { if (string.IsNullOrEmpty(o.J)) { anyNeedJ = true; } });

            // If any single word lacks J, all four reading sets are applied again, not only the
            // ones for the missing words.
            if (anyNeedJ)
            {
                await AddReadings_N5_N4();
                await AddReadings_N3();
                await AddReadings_N2();
                await AddReadings_N1();
            }

            // Duplicate levels and groups are removed only on iOS, after all data steps have
            // finished.
            if (App.IsIOS)
            {
                await RemoveDupicateLevelsAndGroups();
            }
        }
        #endregion
    }

}
