/*
 * Declares QA, a class with only an empty parameterless constructor.
 */
namespace J5.Model.Revamp
{
    public class QA
    {
        public QA()
        {
        }
    }
}
