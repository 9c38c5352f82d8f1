/*
 * Holds a Kj key with Cords and Rels strings and copies those two into a new ReadingCord on
 * request; the constructor fills only Kj and Cords, so Rels stays null until assigned.
 */
using J5.Model.Data;

namespace J5.Model.Loader
{
    public class CordData
    {
        public CordData(string kj, string cords)
        {
            Kj = kj;
            Cords = cords;
        }

        public string Kj { get; set; }
        public string Cords { get; set; }
        public string Rels { get; set; }

        public ReadingCord CordForReading(Reading reading)
        {
            return new ReadingCord { Cords = Cords, Rels = Rels };
        }
    }
}
