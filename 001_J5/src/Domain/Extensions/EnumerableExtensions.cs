/*
 * Runs an async action over a sequence one item at a time, awaiting each before starting the next;
 * an exception ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace J5.Extensions
{
    public static class EnumerableExtensions
    {
        public static async Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> action)
        {
            foreach (var item in source)
            {
                await action(item).ConfigureAwait(false);
            }
        }
    }
}
