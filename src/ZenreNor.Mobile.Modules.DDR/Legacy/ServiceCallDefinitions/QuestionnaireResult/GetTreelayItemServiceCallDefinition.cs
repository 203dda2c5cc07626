/*
 * Fetches one treelay item of a startable questionnaire from the questionnaire configuration
 * service. ExecuteCallAsync first resolves the active data template version, builds view options
 * from it and the shared QuestionnaireItems view, then requests the single item by questionnaire
 * and item reference.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// The attribute ties this definition to GetTreelayItemAsync, the one operation
    /// ExecuteCallAsync calls.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetTreelayItemAsync))]
    internal class GetTreelayItemServiceCallDefinition : BaseTreelayItemServiceCallDefinition<ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Built once per type from the application view folder; the plural treelay definition
        /// builds the same path.
        /// </summary>
        private static string _questionnaireItemsView = ApplicationInfo.ApplicationViewFolder + "QuestionnaireItems";
        private readonly HiXObjectReference _questionnaireItemId;
        private readonly HiXObjectReference _startableQuestionnaireId;

        public GetTreelayItemServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference questionnaireItemId)
        {
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemId = questionnaireItemId;
        }

        protected override string ResultClassId { get; } = "VRLIJST_TREELAY";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Awaited before CurrentDataTemplate is read on the next line, so the view options use
            // the version it determines.
            await DetermineActiveDataTemplateVersionAsync();
            ServiceViewOptions viewOptions = CreateViewOptions(context, CurrentDataTemplate, _questionnaireItemsView, ServiceDataOptions.ValidateResults);
            return await GetService(context).GetTreelayItemAsync(_startableQuestionnaireId, _questionnaireItemId, viewOptions);
        }
        
        public override string ToString()
        {
            // Produces text made of the class name, " - ", then the item reference's string form.
            return string.Format("{0} - {1}", "GetTreelayItemServiceCallDefinition", _questionnaireItemId);
        }
    }
}
