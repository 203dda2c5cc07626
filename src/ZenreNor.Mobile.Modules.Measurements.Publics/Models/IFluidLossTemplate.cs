/*
 * A fluid loss template offering its questionnaires and a default one, both as questionnaire
 * relations.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IFluidLossTemplate : IObjectModel
    {
        IEnumerable<IDDRObjectRelation> Questionnaires { get; }

        IDDRObjectRelation DefaultQuestionnaire { get; }
    }
}
