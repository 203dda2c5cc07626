/*
 * Loads the active goal registrations for the care instance type selected in the shared filter and
 * exposes them as a bindable property. RetrieveDataProviderAsync gets a repository service caller
 * for the filter's selected id, which is null when filtering is disabled or nothing valid is
 * selected. It awaits the caller and stores the result, raising a change notification. It then
 * wraps the same sequence in a DataProvider with retrieved status.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Filters;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.DataProviders
{
    public class GoalRegistrationDataProvider : Notifier, ISupportsDataProvider
    {
        private IEnumerable<GoalRegistration> _goalRegistrations;

        public IEnumerable<GoalRegistration> GoalRegistrations
        {
            get => _goalRegistrations;
            private set 
            {
                _goalRegistrations = value;
                RaisePropertyChanged(nameof(GoalRegistrations));
            }
        }

        public NursingCareInstanceTypeFilter NursingCareInstanceTypeFilter { get; }

        public GoalRegistrationDataProvider(NursingCareInstanceTypeFilter nursingCareInstanceTypeFilter)
        {
            NursingCareInstanceTypeFilter = nursingCareInstanceTypeFilter;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            IServiceCaller<IEnumerable<GoalRegistration>> getGoalRegistrationsForPatientACIDServiceCaller = 
                GoalReportRepository.Instance.GetActiveGoalRegistrationForPatientServiceCaller(NursingCareInstanceTypeFilter.GetSelectedCareInstanceTypeId());
            // The property setter raises PropertyChanged before the DataProvider is returned, so
            // bound views update even if the caller ignores the return value.
            GoalRegistrations = (await getGoalRegistrationsForPatientACIDServiceCaller.ExecuteAsync()).Result;

            return DataProvider.CreateWithRetrievedStatus(GoalRegistrations);
        }
    }
}
