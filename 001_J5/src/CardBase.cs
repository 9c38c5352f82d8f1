/*
 * Plain data holders: one carries a table's name, the other describes one column with integer
 * flags and a default value.
 */
using System;

namespace J5
{
    public class TableName
    {
        public string Name { get; set; }
    }
    public class ColumnInfo
    {
        public int cid { get; set; }
        public string Name { get; set; }
        public string type { get; set; }
        public int notnull { get; set; }
        public Object dfflt_value { get; set; }
        public int pk { get; set; }
    }
}
