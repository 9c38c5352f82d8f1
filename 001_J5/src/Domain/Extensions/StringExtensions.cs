/*
 * Without removes every occurrence of a substring; an empty or null remove throws, as
 * string.Replace does.
 */
namespace J5.Extensions
{
    public static class StringExtensions
    {
        public static string Without(this string s, string remove)
        {
            return s.Replace(remove, "");
        }
    }
}
