/*
 * A SQLite entity for one titled hint with its data text, placed by level, lesson and sort order.
 */
namespace J5.Model.SQLEntities
{
    public class Hint : ISqlEntity
    {
        [SQLite.NotNull]
        public int id
        {
            get;
            set;
        }

        public int SortOrder { get; set; }
        public int Level { get; set; }
        public int Lesson { get; set; }

        public string Title { get; set; }
        public string Data { get; set; }
    }
}
