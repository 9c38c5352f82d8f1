/*
 * Four verb conjugation classes, explicitly numbered 0 to 3.
 */
namespace J5.Model
{
    public enum VerbType
    {
        Ichidan = 0,
        GoDan = 1,
        Suru = 2,
        Kuru = 3
    }
}
