/*
 * Model for a lab order test code object. It exposes its questionnaire, and HasMandatoryAnswering
 * is true only when the result code field holds exactly "V".
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    [ZenreNor.Mobile.Core.Data.Model("ORDERLAB_TESTCODE")]
    internal class LabOrderTest : ObjectModel, ILabOrderTest
    {
        public LabOrderTest(ExchangeObject dataSource) : base(dataSource)
        {

        }

        public IObjectModel Questionnaire => (IObjectModel)this["Vragenlijst"].Value;

        public string AskQuestionnaireOption => this["Uitslagcode"].Value as string;

        /// <summary>
        /// A null or non-string result code makes this false.
        /// </summary>
        public bool HasMandatoryAnswering => AskQuestionnaireOption == "V";

    }
}
