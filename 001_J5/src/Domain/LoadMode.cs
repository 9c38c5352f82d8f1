/*
 * Two load modes, explicitly numbered 0 and 1.
 */
namespace J5
{
    public enum LoadMode
    {
        forMeAudioOnly = 0,
        j5Debug = 1,
    }
}
