/*
 * Hosts the three patient appointment tabs and the agenda filter that scopes them. When the
 * Agendas filter changes, the selected agendas become a collection reference. Applying filters
 * then broadcasts that reference in a refresh message so each tab reloads its list. Tabs are
 * created once in OnInitialized with the reference held at that moment. Data initialization
 * separately loads the agendas that have the user's appointment history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class PatientAppointmentsTabViewModel : CollectionViewModel<IAppointmentSlot>
    {
        private IEnumerable<IAgenda> _myHistoryAgendas;

        /// <summary>
        /// Stays null until an Agendas filter selection arrives, and is passed unchanged to the
        /// tabs and to refresh messages.
        /// </summary>
        private HiXCollectionReference _agendaIds;

        private List<IViewViewModelPair> _appointmentTabs;

        public IEnumerable<IAgenda> MyHistoryAgendas
        {
            get => _myHistoryAgendas;
            private set
            {
                _myHistoryAgendas = value;
                RaisePropertyChanged();
            }
        }

        public override async Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            if (filter.Id == "Agendas" && filter.SelectedObject != null)
            {
                // Only IObjectModel entries of the selection are kept. A null selection, or a
                // change to any other filter, leaves the previous reference in place.
                _agendaIds = ((List<object>)filter.SelectedObject).OfType<IObjectModel>().ToList().ToHiXCollectionReference("AGENDA_AGENDA");
            }
            await base.OnFilterChangedAsync(filter, filterExpressions);
        }

        public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            // Sent before the base applies the filter, carrying the reference from the last
            // Agendas change even when only other filters changed.
            MessagingService.Send(new RefreshFlipviewAppointmentsMessage(_agendaIds), this);
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
        }

        public List<IViewViewModelPair> AppointmentTabs
        {
            get => _appointmentTabs;
            set
            {
                _appointmentTabs = value;
                RaisePropertyChanged();
            }
        }

        private void CreateTabs()
        {
            // List order sets tab order (upcoming, past, waiting list), and each controller action
            // receives the same agenda reference.
            AppointmentTabs = new List<IViewViewModelPair>
            {
                ActionLink.Execute<IViewViewModelPair>(ActionUri.Create<PatientAppointmentsController>("UpcomingPatientAppointmentsTabView"), _agendaIds),
                ActionLink.Execute<IViewViewModelPair>(ActionUri.Create<PatientAppointmentsController>("PastPatientAppointmentsTabView"), _agendaIds),
                ActionLink.Execute<IViewViewModelPair>(ActionUri.Create<PatientAppointmentsController>("WaitingListPatientAppointmentsTabView"), _agendaIds)
            };
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            CreateTabs();
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // Runs after the base initialization has completed, and the Result is assigned through
            // the setter so bound views are notified.
            var myAppointmentHistoryAgendas = await RepositoryService.GetRepository<IAgendaRepository>().MyAppointmentHistoryAgendas().ExecuteAsync();
            MyHistoryAgendas = myAppointmentHistoryAgendas.Result;
        }
    }
}
