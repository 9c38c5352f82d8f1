/*
 * Maps rows of the SQLite table "L" with an auto-increment pk; AudioOnlyViewModel lists these rows
 * as levels, using pk to fetch their groups and title in its status text.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("L")]
    public class L : ISqlEntity
    {
        [PrimaryKey, AutoIncrement]
        public int pk { get; set; }
        public int sortOrder { get; set; }
        public int tier { get; set; }
        public string title { get; set; }
        public string detailTitle { get; set; }
        public string levelDetailTitle { get; set; }
        public string iconChar { get; set; }
        public string fontType { get; set; }
    }
}
