using System;
using System.Threading.Tasks;

namespace J5.Utilities
{
    public static class AsyncExtensions
    {
        // Forget makes it where async calls are just fire and forget
        // freeing up flow control on main thread.

        public static async void Forget(this Task task, params Type[] acceptableExceptions)
        {
            if (task is null)
                throw new ArgumentNullException(nameof(task));

            try
            {
                // Awaiting observes any fault so it is not left unobserved; ConfigureAwait(false)
                // skips resuming on the caller's context.
                await task.ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
        }
    }
}
