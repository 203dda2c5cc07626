/*
 * Retrieves the dependent item paths of wizard rules, together with their parents, for a startable
 * questionnaire, and returns them as a plain list. It calls the configuration service directly,
 * without view or query options and without a data template step.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetWizardRulesItemPathsWithParentAsync))]
    internal class GetWizardRulesItemPathsWithParentServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync, List<DependentItemPathHolder>>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _startableQuestionnaireId;
        private readonly List<QuestionnaireItemItemPath> _questionnaireItemItemPath;

        /// <summary>
        /// Leaves both fields at their default null; ExecuteCallAsync then forwards those nulls to
        /// the service.
        /// </summary>
        public GetWizardRulesItemPathsWithParentServiceCallDefinition()
        {
            
        }
        
        public GetWizardRulesItemPathsWithParentServiceCallDefinition(HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPath)
        {
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemItemPath = questionnaireItemItemPath;
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.None;
            }
        }

        /// <summary>
        /// Has no initializer and neither constructor assigns it, so its value is null.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override async Task<List<DependentItemPathHolder>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Passes the stored reference and list through unchanged, and returns the service's
            // list as it comes back.
            return await GetService(context).GetWizardRulesItemPathsWithParentAsync(_startableQuestionnaireId, _questionnaireItemItemPath);
        }
    }
}
