/*
 * Empty marker interface for question model types.
 */
namespace J5.Model.QuestionModels
{
    public interface IQuestionModel
    {
    }
}
