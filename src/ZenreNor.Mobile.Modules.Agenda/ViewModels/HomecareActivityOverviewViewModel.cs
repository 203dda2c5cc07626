/*
 * View model listing the current user's homecare activity overviews for the past two weeks, which
 * acts as its own single data provider. Selecting an item runs an action link that opens the past
 * homecare appointments view for that overview.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Services;
using ZenreNor.Mobile.Modules.Agenda.Services;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class HomecareActivityOverviewViewModel : CollectionViewModel<IHomecareActivitiesOverview>, ISupportsDataProvider
    {
        public HomecareActivityOverviewViewModel()
        {
            // The command casts its parameter, so only IHomecareActivitiesOverview items may be
            // bound to it.
            SelectionCommand = new AsyncCommand(async obj =>
                await NavigateToDetailViewAsync((IHomecareActivitiesOverview)obj));
        }

        private async Task NavigateToDetailViewAsync(IHomecareActivitiesOverview obj)
        {
            await ActionLink.ExecuteAsync("HomecareActivityOverview/ShowPastHomecareAppointmentsView", obj);
        }
        
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            var serviceCaller = RepositoryService
                .GetRepository<IHomecareActivitiesOverviewRepository>()
                .GetMyHomecareActivitiesOverviewForRange(DateTime.Today.AddDays(-14), DateTime.Today);

            SetCallingContext(serviceCaller);
            // No mapping function is given, unlike the appointments view model.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }
        
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }
    }
}
