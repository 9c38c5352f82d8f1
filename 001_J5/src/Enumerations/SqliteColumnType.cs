/*
 * Column types whose names DB.AddColumnToTable writes directly into ALTER TABLE statements.
 */
namespace J5.Enumerations
{
    public enum SqliteColumnType
    {
        INTEGER,
        TEXT,
        FLOAT
    }
}
