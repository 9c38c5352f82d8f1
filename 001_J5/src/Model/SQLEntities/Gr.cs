/*
 * Maps rows of the SQLite table "GR"; pk is auto-incremented, so the database assigns it on
 * insert.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("GR")]
    public class Gr : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int pk { get; set; }
        public int g { get; set; }
        public int prog { get; set; }
        public int expindex { get; set; }
        public int hint2 { get; set; }
        public string title { get; set; }
    }
}
