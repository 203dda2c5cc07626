/*
 * Asks the questionnaire service for wizard properties of one item path inside a questionnaire
 * result, sending the dependent answers along with it. Unlike the treelay calls, it uses a fixed
 * WizardProperties data template with no view name and no version step, and it marks itself as not
 * available offline.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Refers to the same constant that is later passed to CreateViewOptions, so the required
    /// template and the one used cannot drift apart.
    /// </summary>
    [RequiresHasDataTemplate(_dataTemplate)]
    internal class GetWizardPropertiesOfItemPathServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private const string _dataTemplate = "WizardProperties";
        private readonly ItemPath _itemPath;
        private readonly QuestionnaireResultModel _questionnaireResultModel;
        /// <summary>
        /// Passed to the service as given; the list is not copied here, so changes the caller makes
        /// before the call runs are visible to it.
        /// </summary>
        private readonly List<AnswerItemPathHolder> _dependentAnswers;

        public GetWizardPropertiesOfItemPathServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath, List<AnswerItemPathHolder> dependentAnswers)
        {
            _questionnaireResultModel = questionnaireResultModel;
            _itemPath = itemPath;
            _dependentAnswers = dependentAnswers;
        }

        protected override string ResultClassId { get; } = "VRLIJST_WIZPROP";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.NotAvailableOffline;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, _dataTemplate, null, ServiceDataOptions.ValidateResults);
            return await GetService(context).GetWizardPropertiesOfItemPathAsync(_questionnaireResultModel, _itemPath, _dependentAnswers, viewOptions);
        }
    }
}
