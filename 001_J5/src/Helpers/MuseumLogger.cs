/*
 * Three logging hooks for install and lesson events that do nothing after a fixed cut-off date;
 * before it, each only schedules an empty task and returns at once.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace J5.Helpers {
    public static class DropOutLogger {
        /// <summary>
        /// Compared against local time on every call.
        /// </summary>
        static DateTime CUT_OFF_DATE = new DateTime(2023, 1, 5);

        public static void LogInstall() {
            if(DateTime.Now > CUT_OFF_DATE)
                return;

            Task.Run(async () => {
                return;
            });

        }

        public static void LogLessonStarted(int level, int lesson) {
            if(DateTime.Now > CUT_OFF_DATE)
                return;

            Task.Run(async () => {
                return;
            });

        }
        public static void LogLessonFinished(int level, int lesson) {
            if(DateTime.Now > CUT_OFF_DATE)
                return;

            Task.Run(async () => {
                return;
            });
        }
    }
}
