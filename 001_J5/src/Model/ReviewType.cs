/*
 * Enumeration of review kinds, with a single value declared.
 */
namespace J5.Model
{
    public enum ReviewType
    {
        JE_first
    }
}
