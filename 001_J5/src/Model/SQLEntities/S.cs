/*
 * Row type for the SQLite table S, where pk is assigned by the database on insert and is separate
 * from id.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("S")]
    public class S : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int pk { get; set; }
        public int id { get; set; }
        public int lvl { get; set; }
        public string e { get; set; }
        public string note { get; set; }
        public string ws { get; set; }
    }
}
