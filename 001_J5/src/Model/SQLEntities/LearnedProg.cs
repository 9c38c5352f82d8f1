/*
 * Subclass of Prog mapped to the same PROG table, adding no columns.
 */
using SQLite;

namespace J5.Model.SQLEntities
{
    [Table("PROG")]
    public class LearnedProg : Prog
    {
    }
}
