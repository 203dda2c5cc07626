using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.DataProviders;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport
{
    /// <inheritdoc cref="BaseGoalReportViewModel" />
    /// <summary>
    /// Provides the <see cref="IObjectViewModel" /> associated with <see cref="GoalRegistration" /> instances
    /// and a collection of its associated <see cref="T:Mobile.Modules.Nursing.Models.GoalReport" />.
    /// </summary>
    public class GoalReportForGoalRegistrationViewModel : BaseGoalReportViewModel, ISupportsDataProvider
    {
        /// <summary>
        /// Only the id is kept from the constructor argument; the full goal registration is fetched
        /// again in RetrieveDataProviderAsync.
        /// </summary>
        private HiXObjectReference _goalRegistrationId;
        private GoalRegistration _goalRegistration;

        /// <summary>
        /// Gets the goal registration that is currently being viewed.
        /// </summary>
        public GoalRegistration GoalRegistration
        {
            get => _goalRegistration;
            private set
            {
                _goalRegistration = value;
                RaisePropertyChanged(nameof(GoalRegistration));
            }
        }

        /// <summary>
        /// Gets the data provider for retrieving all answer sets related to the goal report questionnaire for the current patient.
        /// </summary>
        /// <value> The data provider for retrieving all answer sets related to the goal report questionnaire for the
        /// current patient.</value>
        public GoalReportDataProvider GoalReportDataProvider { get; private set; }

        /// <summary>
        /// Gets the goal report questionnaire.
        /// </summary>
        /// <value>
        /// The goal report questionnaire.
        /// </value>
        public IObjectModel GoalReportQuestionnaire { get; private set; }

        /// <inheritdoc />
        /// <summary>
        /// Initializes the <see cref="T:ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport.GoalReportForGoalRegistrationViewModel" /> object.
        /// </summary>
        /// <param name="goalRegistration">The nursing goal being reported on.</param>
        public GoalReportForGoalRegistrationViewModel(GoalRegistration goalRegistration)
        {
            // Throws if goalRegistration is null.
            _goalRegistrationId = goalRegistration.ObjectId;
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // The questionnaire must be known before the report provider is built, because the
            // provider is filtered on its id.
            GoalReportQuestionnaire = await GetGoalReportQuestionnaireAsync();
            // A failed questionnaire call gives a null id, and the provider is still created with
            // it.
            GoalReportDataProvider = new GoalReportDataProvider(GoalReportQuestionnaire?.ObjectId,
                _goalRegistrationId, new HasOptions
                {
                    DataTemplate = "AnswerSetResult",
                    ViewName = Constants.Views.AnswerSetResultView
                });
        }

        /// <summary>
        /// Gets the goal report questionnaire asynchronously.
        /// </summary>
        /// <returns></returns>
        private async Task<IObjectModel> GetGoalReportQuestionnaireAsync()
        {
            ServiceCallResult<IObjectModel> result =
                await GoalReportRepository.Instance.GetGoalReportQuestionnaireServiceCaller().ExecuteAsync();

            // The result is passed on without checking DidExecute, so a failed call yields null.
            return result.Result;
        }

        /// <summary>
        /// Gets the data providers.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model is its own data provider, so the goal registration is loaded
            // alongside the reports.
            yield return this;
            // Set only in InitializeDataAsync, so this is null if providers are requested before
            // initialization.
            yield return GoalReportDataProvider;
        }

        /// <inheritdoc />
        /// <summary>
        /// Retrieves the goal registration asynchronously.
        /// </summary>
        /// <returns></returns>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            ServiceCallResult<GoalRegistration> serviceCallResult = await GoalReportRepository.Instance
                .GetGoalRegistrationServiceCaller(_goalRegistrationId).ExecuteAsync();

            // Uses the explicit conversion from the service call result to the goal registration.
            GoalRegistration = (GoalRegistration)serviceCallResult;

            return DataProvider.CreateWithRetrievedStatus();
        }
    }
}
