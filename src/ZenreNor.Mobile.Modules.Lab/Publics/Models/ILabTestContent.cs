using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// The content of a lab order test: the answers to its questionnaire.
    /// </summary>
    public interface ILabTestContent : IObjectModel
    {
        /// <summary>
        /// The answers to the questionnaire.
        /// </summary>
        IObjectModel AnswerSet { get; }

        /// <summary>
        /// Whether the questionnaire is answered.
        /// </summary>
        bool IsQuestionnaireAnswered { get; }
    }
}
