/*
 * A fluid administration within a session: its descriptions, template and definition, offered and
 * given volume, remark, answer sets, action, administration method and inserted material.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface ISessionFluidAdministration : IObjectModel
    {
        string Description { get; }
        string GenericName { get; }

        IFluidAdministrationTemplate FluidAdministrationTemplate { get; }

        IFluidAdministrationDefinition FluidAdministrationDefinition { get; }

        /// <summary>
        /// Questionnaires are offered through this provider, separately from the template and
        /// definition, which also expose linked questionnaires.
        /// </summary>
        IQuestionnaireProvider QuestionnaireProvider { get; }

        double OfferedVolume { get; }

        double Volume { get; }

        string Remark { get; }

        IEnumerable<IObjectModel> AnswerSets { get; }

        IActionObject Action { get; }

        IObjectModel FirstAnswerSet { get; }

        string FirstAnswerSetQuestionnaireDescriptionOrName { get; }
        IAdministrationMethod AdministrationMethod { get; }
        string AdministrationMethodObjectDescription { get; }
        IMeasurementSessionInsertedMaterial InsertedMaterial { get; }
    }
}
