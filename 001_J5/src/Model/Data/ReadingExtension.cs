/*
 * Attaches a cord to a reading, building a new loader on each call.
 */
using J5.Model.Data;
using J5.Model.Loader;

namespace J5.Model.Data
{
    public static class ReadingExtension
    {
        public static void LoadCord(this Reading reading)
        {
            var loader = new CordLoader();
            var cord = loader.CordDataForWord(reading.Kj);
            // A Kj with no matching entry gets an empty ReadingCord instead of null.
            reading.Cord = cord == null ? new ReadingCord() : cord.CordForReading(reading);
        }

    }
}
