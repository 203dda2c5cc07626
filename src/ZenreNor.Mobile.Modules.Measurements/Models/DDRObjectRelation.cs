/*
 * Wraps an exchange object and exposes its questionnaire field as a typed questionnaire and,
 * through the interface, as a plain object model.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// ExchangeObject model representing a ddr object relation.
    /// </summary>
    internal class DDRObjectRelation : ObjectModel, IDDRObjectRelation
    {
        public DDRObjectRelation(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets Questionnaire.
        /// </summary>
        public IQuestionnaire Questionnaire => this["Vragenlijst"]?.Value as IQuestionnaire;

        /// <summary>
        /// Reuses the typed property, so interface callers get the same object, or null when the
        /// field is absent or holds no questionnaire.
        /// </summary>
        IObjectModel IDDRObjectRelation.Questionnaire => Questionnaire;
    }
}
