/*
 * Exposes the answer set and the answered flag of a lab test's content, read straight from its
 * fields on each access with no caching.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc/>
    public class LabTestContent : ObjectModel, ILabTestContent
    {
        public LabTestContent(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <inheritdoc />
        public IObjectModel AnswerSet => (IObjectModel) this["Beantwoording"].Value;

        public bool IsQuestionnaireAnswered => (bool) this["IsQuestionnaireAnswered"].Value;
    }
}
