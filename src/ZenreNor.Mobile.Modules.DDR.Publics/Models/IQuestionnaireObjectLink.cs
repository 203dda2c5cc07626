using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    /// <summary>
    /// Links a questionnaire to the class of object it is answered for.
    /// </summary>
    public interface IQuestionnaireObjectLink : IObjectModel
    {
        /// <summary>
        /// The service name of the linked object.
        /// </summary>
        string LinkedObjectClassId { get; }

        /// <summary>
        /// Indicates whether the historical answer set data that has a starting date/time within the period of the 
        /// current answer set data needs to be copied into new historical answer set data.
        /// True if the historical answer set data is copied into new historical answer set data, otherwise False.
        /// </summary>
        bool CopyHistory { get; }

        /// <summary>
        /// The questionnaire.
        /// </summary>
        IQuestionnaire Questionnaire { get; }
    }
}
