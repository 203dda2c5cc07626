/*
 * A fluid administration template offering linked questionnaires and one standard questionnaire,
 * the same shape as IQuestionnaireProvider.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IFluidAdministrationTemplate : IObjectModel
    {
        IEnumerable<IDDRObjectRelation> LinkedQuestionnaires { get; }

        IDDRObjectRelation StandardQuestionnaire { get; }
    }
}
