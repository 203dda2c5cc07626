using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// The routes of an agenda on a day: one homecare activities overview per executer. The agenda and the day are
    /// picked in the filters ("Agendas", "Date"); picking an overview opens that executer's route.
    /// </summary>
    public class SelectPhysicianByHomecareActivitiesOverviewViewModel : CollectionViewModel<IHomecareActivitiesOverview>, ISupportsDataProvider
    {
        private DateTime _selectedDate = DateTime.Today;

        /// <summary>
        /// Loads the user's agendas for the agenda filter.
        /// </summary>
        public SelectPhysicianByHomecareActivitiesOverviewViewModel()
        {
            AgendaServiceCaller = RepositoryService.GetRepository<IAgendaRepository>().MyAgendasServiceCaller();
            SelectionCommand = new AsyncCommand(obj => NavigateToRouteAsync((IHomecareActivitiesOverview)obj));
        }

        /// <summary>
        /// The agendas of the user.
        /// </summary>
        public IServiceCaller<IEnumerable<IAgenda>> AgendaServiceCaller { get; }

        /// <summary>
        /// The agenda whose routes are shown.
        /// </summary>
        public IAgenda SelectedAgenda { get; private set; }

        /// <summary>
        /// The day whose routes are shown.
        /// </summary>
        public DateTime SelectedDate
        {
            get => _selectedDate;
            private set
            {
                _selectedDate = value;
                RaisePropertyChanged(nameof(SelectedDate));
            }
        }

        /// <inheritdoc />
        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            await base.OnFilterChangedAsync(filter, filterExpressions);

            switch (filter.Id)
            {
                case "Agendas":
                    SelectedAgenda = filter.SelectedObject as IAgenda;
                    break;
                case "Date":
                    SelectedDate = (DateTime)filter.SelectedObject;
                    break;
            }
        }

        /// <inheritdoc />
        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            await RetrieveDataAsync();
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Without an agenda there is nothing to ask for.
            if (SelectedAgenda == null)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            var serviceCaller = RepositoryService.GetRepository<IHomecareActivitiesOverviewRepository>()
                .GetHomecareActivitiesOverviewsForAgendaAndDate(SelectedAgenda.ObjectId, SelectedDate);
            SetCallingContext(serviceCaller);
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        private async Task NavigateToRouteAsync(IHomecareActivitiesOverview overview)
        {
            // The details of one executer's route where the server has them; the older activities view otherwise.
            if (await HomecareActivitiesOverviewRepository.Instance.IsGetHomecareActivitiesOverviewDetailsAvailableAsync())
            {
                await ActionLink.ExecuteAsync<VoidResult>(
                    ActionUri.Create<HomecareActivityOverviewController>(nameof(HomecareActivityOverviewController.ShowHomecareActivitiesOverviewDetailsView)),
                    overview, SelectedAgenda);
                return;
            }

            await ActionLink.ExecuteAsync("Appointment/ShowHomecareActivitiesView", overview, SelectedAgenda);
        }
    }
}
