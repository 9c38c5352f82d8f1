/*
 * Five members with no explicit numbers, so they run 0 to 4.
 */
namespace J5.Model
{
    public enum TrickyReturnType
    {
        Engs,
        Kanas,
        Kanjis,
        Js,
        Furiganas
    }
}
