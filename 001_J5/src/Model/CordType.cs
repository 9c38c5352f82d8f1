/*
 * Three positions, Start, Mid and End, numbered 0 to 2.
 */
namespace J5.Model
{
    public enum CordType
    {
        Start,
        Mid,
        End
    }
}
