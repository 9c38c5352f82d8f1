/*
 * Maps SETTINGS table rows holding app preferences as int values, purchase flags PURCH1 to PURCH7,
 * and user and server sync identifiers that Prog.ConvertToProg reads when building a Progress.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("SETTINGS")]
    public class SETTINGS : ISqlEntity
    {
        /// <summary>
        /// Primary key without AutoIncrement, so the caller sets id before inserting.
        /// </summary>
        [PrimaryKey]
        public int id { get; set; }
        public int MYMIGRATIONNUM { get; set; }
        public string InstalledVersion { get; set; }
        public int ADMINMODE { get; set; }
        public int APPLEPENCILMODE { get; set; }
        public int AUDIOSPEED { get; set; }
        public int MAINFONT { get; set; }
        public int QUESTIONFORMATCONJ { get; set; }
        public int QUESTIONFORMATSENT { get; set; }
        public int RATEMESHOWN { get; set; }
        public int REVIEWORDERMODE { get; set; }
        public double SRSFREQ { get; set; }
        /// <summary>
        /// A newly constructed instance starts at 1 here while the other ints start at 0; a row
        /// read from the table overwrites it with the stored value.
        /// </summary>
        public int VIBRATEONWRONG { get; set; } = 1;
        public int VOICEGENDER { get; set; }
        public int WRITING { get; set; }
        public int WRITINGDAKUTEN { get; set; }
        public int PURCH1 { get; set; }
        public int PURCH2 { get; set; }
        public int PURCH3 { get; set; }
        public int PURCH4 { get; set; }
        public int PURCH5 { get; set; }
        public int PURCH6 { get; set; }
        public int PURCH7 { get; set; }
        public string iCloudUnid { get; set; }
        public string USERID { get; set; }
        /// <summary>
        /// Stored as int but cast to uint when Prog.ConvertToProg builds a Progress.
        /// </summary>
        public int ServerUserID { get; set; }
        public uint ServerSyncVersion { get; set; }
    }
}
