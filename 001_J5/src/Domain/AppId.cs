/*
 * Lists the six app ids; App maps J5Android, KjAnd and JAnd to Android.
 */
namespace J5
{
    public enum AppId
    {
        J5Android,
        Male,
        KjIOS,
        KjAnd,
        JIOS,
        JAnd
    }
}
