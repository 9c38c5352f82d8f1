/*
 * Maps rows of the SQLite table "G" through sqlite-net attributes; pk is the primary key but is
 * not auto-incremented, so each inserted row must carry its own unique pk.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("G")]
    public class G : ISqlEntity
    {
        [PrimaryKey]
        public int pk { get; set; }
        public int id { get; set; }
        public int l { get; set; }
        public int gr { get; set; }
        public int sortOrder { get; set; }
        public string iconChar { get; set; }
        public string title { get; set; }
        public string detailTitle { get; set; }
        public string gType { get; set; }
        public string note { get; set; }
    }
}
