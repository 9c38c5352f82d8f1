/*
 * Measures wall-clock time from Start to each End call, logs the milliseconds with a message, and
 * restarts, so repeated End calls time back-to-back segments.
 */
using System;

namespace J5.Utilities
{
    public class PerformanceTimer
    {
        DateTime startTime;

        public void Start()
        {
            startTime = DateTime.Now;
        }

        public void End(string message)
        {
            var milliseconds = (DateTime.Now - startTime).TotalMilliseconds;
            App.Output($"{milliseconds} ms - {message}");

            // Restarting here makes the next End measure from this End, not from the first Start.
            Start();
        }
    }
}
