using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.DataProviders
{
    /// <inheritdoc />
    /// <summary>
    /// Provides data for the goal report
    /// </summary>
    public class GoalReportDataProvider : ISupportsDataProvider
    {
        /// <summary>
        /// Options handed to the repository with every answer-set request this provider builds.
        /// </summary>
        private readonly HasOptions _hasOptions;

        /// <summary>
        /// Repository service
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The reference id of goal report questionnaire type.
        /// </summary>
        public HiXObjectReference GoalReportQuestionnaireId { get; }

        /// <summary>
        /// The reference to retrieve goal reports linked to.
        /// </summary>
        public HiXObjectReference LinkedObjectId { get; }

        /// <summary>
        /// Creates an instance of <see cref="GoalReportDataProvider"/>.
        /// </summary>
        /// <param name="goalReportQuestionnaire">The goal report questionnaire type id.</param>
        /// <param name="linkedObjectId">The reference to retrieve goal reports linked to.</param>
        public GoalReportDataProvider(HiXObjectReference goalReportQuestionnaire, HiXObjectReference linkedObjectId,
            HasOptions hasOptions)
        {
            GoalReportQuestionnaireId = goalReportQuestionnaire;
            LinkedObjectId = linkedObjectId;
            _hasOptions = hasOptions;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // A missing questionnaire type yields a faulted provider instead of a service call, so
            // the caller gets a failed status rather than a query with no type to filter on.
            if (GoalReportQuestionnaireId == null) return Task.FromResult(DataProvider.CreateWithFaultedStatus());

            // The pager wraps the answer-set call, so goal reports are fetched page by page when
            // the provider is consumed, not here; LinkedObjectId and the options are passed
            // through unchecked, so a null link reaches the repository as is.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(RepositoryService
                .GetRepository<IAnswerSetRepository>()
                .GetAnswerSetsForLinkedObjectServiceCaller(GoalReportQuestionnaireId, LinkedObjectId, _hasOptions).AsPager()));
        }
    }
}
