/*
 * An empty marker interface with no members.
 */
namespace WebModels
{
    public interface IWebModel
    {
    }
}
