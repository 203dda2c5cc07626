/*
 * Lists the current user's homecare activities for the date of the given activities overview, with
 * this view model acting as its own sole data provider.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class PastHomecareAppointmentsViewModel : CollectionViewModel<IAppointmentSlot>, ISupportsDataProvider
    {
        public IHomecareActivitiesOverview HomecareActivitiesOverview { get; set; }

        public PastHomecareAppointmentsViewModel(IHomecareActivitiesOverview homecareActivitiesOverview) : base()
        {
            HomecareActivitiesOverview = homecareActivitiesOverview;
        }

        public System.Threading.Tasks.Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Date is read at each retrieval, so replacing HomecareActivitiesOverview before a
            // reload changes the day shown.
            var serviceCaller = RepositoryService.GetRepository<IHomecareActivitiesOverviewRepository>()
                .GetMyHomecareActivitiesForDate(HomecareActivitiesOverview.Date);
            // The calling context is applied to the caller before the data provider is built from
            // it.
            SetCallingContext(serviceCaller);
            return System.Threading.Tasks.Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
