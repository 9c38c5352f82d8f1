/*
 * Maps rows of the SQLite table "K"; the auto-increment PK is a separate column from id, and CORDS
 * and RELS are the same pair of strings that W and CordData carry.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("K")]
    public class K : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int PK { get; set; }
        public int id { get; set; }
        public int G { get; set; }
        public int PROG { get; set; }
        public string J { get; set; }
        public string E { get; set; }
        public int ISHIRA { get; set; }
        public int HASDIACRITS { get; set; }
        public int HINTID { get; set; }
        public string CORDS { get; set; }
        public string RELS { get; set; }
    }
}
