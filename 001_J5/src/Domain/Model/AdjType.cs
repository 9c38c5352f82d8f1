/*
 * Adjective classes named by kana, explicitly numbered 0 to 2.
 */
namespace J5.Model
{
    public enum AdjType
    {
        い = 0,
        な = 1,
        いい = 2,
    }
}
