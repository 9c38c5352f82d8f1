/*
 * Empty marker interface shared by the SQLite table classes.
 */
namespace J5.Model.SQLEntities
{
    public interface ISqlEntity
    {
    }
}
