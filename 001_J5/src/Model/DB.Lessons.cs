/*
 * Adds a level query to the static DB: all L rows ordered by tier, then sort order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using J5.Model.SQLEntities;

namespace J5
{
    public static partial class DB
    {
        public static Task<List<L>> GetAllLevels()
        {
            return db.Table<L>().OrderBy(o => o.tier).ThenBy(o => o.sortOrder).ToListAsync();
        }
    }
}
