/*
 * Maps W table rows with several text columns (KJ, K, J, ENG), type, cord and audio columns, and
 * derives display strings through [Ignore] properties that sqlite-net neither stores nor loads.
 * The display properties fall back in a chain: JShow uses J, else KjShow, which uses KJ, else
 * KShow.
 */
using J5.Helpers;
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("W")]
    public class W : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int PK { get; set; }
        public int id { get; set; }
        public int G { get; set; }
        public int PROG { get; set; }
        public string KJ { get; set; }
        public string K { get; set; }
        public string J { get; set; }
        public string ENG { get; set; }
        public string TYPE { get; set; }
        public string SUBTYPE { get; set; }
        public string PRONUN { get; set; }
        public string ENDING { get; set; }
        public int? ROOTID { get; set; }
        public int FIRSTSINGLEKJ { get; set; }
        public string CORDS { get; set; }
        public string RELS { get; set; }
        /// <summary>
        /// The property name differs from the column, so the attribute keeps the mapping to
        /// AUDIOFILE.
        /// </summary>
        [Column("AUDIOFILE")]
        public string AudioFile { get; set; }
        public string UsageInfo { get; set; }

        /// <summary>
        /// Removes every "." from K, e.g. "ab.c" becomes "abc"; a null K gives null.
        /// </summary>
        [Ignore]
        public string KShow => K?.Replace(".", "");
        [Ignore]
        public string KjShow => string.IsNullOrEmpty(KJ) ? KShow : KJ;
        [Ignore]
        public string JShow => string.IsNullOrEmpty(J) ? KjShow : J;
        [Ignore]
        public string KShowWithBrackets => FuriganaHelper.KanaShowWithBrackets(JShow);
        /// <summary>
        /// Only the exact TYPE "naAdj" gets the " (な)" suffix, e.g. KShow "abc" becomes "abc (な)".
        /// </summary>
        [Ignore]
        public string KShowWithNaIfAvail => TYPE == "naAdj" ? KShow + " (な)" : KShow;
        [Ignore]
        public string JShowWithNaIfAvail => TYPE == "naAdj" ? JShow + " (な)" : JShow;
    }
}
