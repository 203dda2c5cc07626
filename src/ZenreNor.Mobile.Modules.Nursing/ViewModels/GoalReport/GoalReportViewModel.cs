using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.DataProviders;
using ZenreNor.Mobile.Modules.Nursing.Filters;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics;
using ZenreNor.Mobile.Modules.DDR.Publics.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport
{
    /// <inheritdoc cref="BaseGoalReportViewModel" />
    /// <summary>
    /// Provides a view model for the list of nursing goal report items,
    /// which is presented after a committed answer set of the goal report questionnaire.
    /// </summary>
    /// <seealso cref="T:Mobile.Modules.Nursing.Models.GoalReport" />
    /// <seealso cref="T:Mobile.Modules.Nursing.Models.GoalRegistration" />
    public class GoalReportViewModel : BaseGoalReportViewModel, IViewAppearingAware
    {
        /// <summary>
        /// Stays null unless care instance type filtering is enabled.
        /// </summary>
        private IEnumerable<FilterGroup> _filter;
        /// <summary>
        /// Set when an answer set is posted for the patient goal report questionnaire, and consumed
        /// in OnViewAppearing.
        /// </summary>
        private bool _refreshRequired;

        /// <summary>
        /// Gets a <see cref="IObjectModel"/> with the questionnaire used to report a goal about a patient.
        /// </summary>
        public IObjectModel GoalReportsForPatientQuestionnaire { get; private set; }

        /// <summary>
        /// Gets the command that is to be called when all goals is clicked.
        /// </summary>
        public AsyncCommand AllGoalsClickedCommand { get; set; }

        /// <summary>
        /// Gets the command that will be called when clicking on a goal registration.
        /// </summary>
        public AsyncCommand GoalRegistrationClickedCommand { get; set; }

        /// <summary>
        /// Gets the data provider for retrieving all goal registrations.
        /// </summary>
        /// <value>
        /// The data provider for retrieving all goal registrations.
        /// </value>
        public GoalRegistrationDataProvider GoalRegistrationDataProvider { get; }

        /// <summary>
        /// Gets the data provider for retrieving all answer sets related to the goal report questionnaire for the current patient.
        /// </summary>
        /// <value> The data provider for retrieving all answer sets related to the goal report questionnaire for the
        /// current patient.</value>
        public GoalReportDataProvider GoalReportDataProvider { get; private set; }

        /// <summary>
        /// Gets the care instance type filter.
        /// </summary>
        public NursingCareInstanceTypeFilter NursingCareInstanceTypeFilter { get; }

        /// <inheritdoc />
        /// <summary>
        /// Gets the available filters for this view model.
        /// </summary>
        public IEnumerable<FilterGroup> Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                RaisePropertyChanged(nameof(Filter));
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Mobile.Modules.Nursing.ViewModels.GoalReport.GoalReportViewModel" />
        /// </summary>
        public GoalReportViewModel()
        {
            // The command parameter is cast directly to GoalRegistration, so any other type throws
            // an InvalidCastException.
            AllGoalsClickedCommand = new AsyncCommand(obj => NavigateToAllGoalsAsync());
            GoalRegistrationClickedCommand = new AsyncCommand(obj =>
                NavigateToGoalReportForGoalRegistrationAsync((GoalRegistration) obj));

            NursingCareInstanceTypeFilter = new NursingCareInstanceTypeFilter();
            // Lets the filter trigger a refresh of this view model when its selection changes.
            NursingCareInstanceTypeFilter.RegisterRefresh(this);

            GoalRegistrationDataProvider = new GoalRegistrationDataProvider(NursingCareInstanceTypeFilter);

            // Instead of refreshing at once, a posted answer set only marks the list for refresh,
            // which then happens when the view next appears.
            MessagingService.Subscribe<AnswerSetPostedMessage>(this, message =>
            {
                DetermineRefreshRequired(message.QuestionnaireId);
            });
        }

        /// <summary>
        /// Determines whether a refresh is required by comparing the posted questionnaire id with
        /// the stored questionnaire id used for goal reports.
        /// </summary>
        /// <param name="questionnaireId">The questionnaire identifier.</param>
        private void DetermineRefreshRequired(HiXObjectReference questionnaireId)
        {
            // Before the questionnaire is loaded, posted answer sets never mark a refresh.
            if (GoalReportsForPatientQuestionnaire != null &&
                GoalReportsForPatientQuestionnaire.ObjectId == questionnaireId)
            {
                _refreshRequired = true;
            }
        }

        /// <summary>
        /// Navigates to the goal report for goal registration asynchronously.
        /// </summary>
        /// <param name="goalRegistration">The goal registration.</param>
        /// <returns></returns>
        private Task NavigateToGoalReportForGoalRegistrationAsync(GoalRegistration goalRegistration)
        {
            return ActionLink.ExecuteAsync("GoalReports/ShowGoalReportForGoalRegistrationView",
                goalRegistration);
        }

        /// <summary>
        /// Navigates to all goals asynchronously.
        /// </summary>
        /// <returns></returns>
        private async Task NavigateToAllGoalsAsync()
        {
            await ActionLink.ExecuteAsync("GoalReports/ShowGoalRegistrationsView",
                NursingCareInstanceTypeFilter);
        }

        /// <summary>
        /// Initializes the data asynchronously.
        /// </summary>
        /// <returns></returns>
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // The questionnaire and the filter load in parallel; both are finished before the
            // filter check and the provider creation below.
            await Task.WhenAll(
                SetGoalReportQuestionnaireAsync(),
                NursingCareInstanceTypeFilter.InitializeAsync()
            );

            // Without care instance type filtering, Filter stays null and HasFilter is left
            // untouched.
            if (NursingCareInstanceTypeFilter.HasCareInstanceTypeFilteringEnabled)
            {
                HasFilter = true;
                CreateNursingCareInstanceTypeFilter();
            }

            // A null goal registration id makes this provider cover the whole patient rather than
            // a single goal.
            GoalReportDataProvider = new GoalReportDataProvider(GoalReportsForPatientQuestionnaire?.ObjectId, null,
                new HasOptions
                {
                    DataTemplate = "AnswerSetResultWithSubAnswerSets",
                    ViewName = Constants.Views.AnswerSetWithSubAnswerSets
                });
        }

        /// <summary>
        /// Creates the nursing care instance type filter.
        /// </summary>
        private void CreateNursingCareInstanceTypeFilter()
        {
            List<FilterGroup> filterGroups = new List<FilterGroup>();

            // One unnamed AND group holding only the care instance type option.
            FilterGroup filterGroup = new FilterGroup(string.Empty, FilterType.And);
            filterGroup.Add(NursingCareInstanceTypeFilter.ObjectFilterOption);
            filterGroups.Add(filterGroup);

            Filter = filterGroups;
        }

        /// <summary>
        /// Sets the goal report questionnaire asynchronously.
        /// </summary>
        /// <returns></returns>
        private async Task SetGoalReportQuestionnaireAsync()
        {
            ServiceCallResult<IObjectModel> result = await GoalReportRepository.Instance
                .GetGoalReportForPatientQuestionnaireServiceCaller().ExecuteAsync();

            // A failed call leaves this null, which turns off refresh marking in
            // DetermineRefreshRequired.
            GoalReportsForPatientQuestionnaire = result.Result;
        }

        /// <summary>
        /// Gets the data providers.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return GoalRegistrationDataProvider;
            // Null until InitializeDataAsync has run.
            yield return GoalReportDataProvider;
        }

        /// <inheritdoc />
        /// <summary>
        /// Called when the applied filters have changed.
        /// </summary>
        /// <param name="filter">The filter that was changed.</param>
        /// <param name="filterExpressions"></param>
        /// <returns></returns>
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);

            // The base handling runs first, and then the care instance type filter is told about
            // the change.
            NursingCareInstanceTypeFilter.OnFilterChanged(filter);
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters,
            FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);

            // The care instance type filter is refreshed after the base has applied the filters.
            await NursingCareInstanceTypeFilter.RefreshAsync();
        }

        /// <summary>
        /// Called when the view appears.
        /// </summary>
        public async void OnViewAppearing()
        {
            // The flag is cleared before refreshing, so a message that arrives during the refresh
            // marks it again.
            if (!_refreshRequired)
            {
                return;
            }

            _refreshRequired = false;

            // During initialization the refresh is skipped, because initialization already loads
            // fresh data; the flag stays cleared.
            if (!IsInitializing)
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }

        /// <summary>
        /// Disposes the view model.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            // Unsubscribes from messages so the messaging service no longer holds a reference to
            // this view model.
            NursingCareInstanceTypeFilter?.Dispose();

            MessagingService.Unsubscribe<AnswerSetPostedMessage>(this);
        }
    }
}
