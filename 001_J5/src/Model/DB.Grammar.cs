/*
 * Writes every learned progress row (either direction above level 0) to the console, with its
 * levels and next review times.
 */
using System;
using System.Threading.Tasks;

namespace J5
{
    public static partial class DB
    {
        public static async Task PrintProgress()
        {
            foreach (var prog in await GetLearnedProgs().ConfigureAwait(false))
                Console.WriteLine($"{prog.CLOUDUNID}: EToK {prog.ETOK_LEVEL} next {prog.ETOK_NEXTR} | KToE {prog.KTOE_LEVEL} next {prog.KTOE_NEXTR}");
        }
    }
}
