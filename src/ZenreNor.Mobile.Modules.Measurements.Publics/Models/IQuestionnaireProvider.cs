/*
 * Gives access to the linked questionnaires and the standard one, as questionnaire relations.
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IQuestionnaireProvider
    {
        IEnumerable<IDDRObjectRelation> LinkedQuestionnaires { get; }

        IDDRObjectRelation StandardQuestionnaire { get; }
    }
}
