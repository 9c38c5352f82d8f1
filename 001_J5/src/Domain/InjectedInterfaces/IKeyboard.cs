/*
 * One-method contract for hiding the keyboard when asked.
 */
namespace J5.InjectedInterfaces
{
    public interface IKeyboard
    {
        void HideKeyboard();
    }
}
