/*
 * Holds one character's cords and rels strings together with a diacritics flag that is kept as an
 * integer.
 */
namespace J5.Model.Loader
{
    public class CordMigrationData
    {
        public string Character;

        public string Cords;

        public string Rels;

        public int HasDiacrits = 0;
        public CordMigrationData(string character, string cords, string rels, bool hasDiacrits = false)
        {
            Character = character;
            Cords = cords;
            Rels = rels;
            // A true argument stores 1; false or an omitted argument stores 0.
            HasDiacrits = hasDiacrits ? 1 : 0;
        }
    }
}
