/*
 * Platform service that turns a hint image file name into a bundle path.
 */
namespace J5.InjectedInterfaces
{
    public interface IBundlePathHelper
    {
        string GetHintImagePath(string fileName);
    }
}
