/*
 * Hosts the upcoming and past ticket tabs, each built through a controller action. Unlike the
 * appointment tabs, no agenda reference is passed to them, and the Tabs setter raises
 * PropertyChanged so a bound view picks up the new list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class PatientAppointmentsTicketTabViewModel : CollectionViewModel<IPatientAppointmentTicket>
    {
        private List<IViewViewModelPair> _tabs;
        public List<IViewViewModelPair> Tabs
        {
            get => _tabs;
            set
            {
                _tabs = value;
                RaisePropertyChanged();
            }
        }

        private void CreateTabs()
        {
            Tabs = new List<IViewViewModelPair>
            {
                ActionLink.Execute<IViewViewModelPair>(ActionUri.Create<PatientAppointmentsController>("UpcomingPatientAppointmentsTicketTabView")),
                ActionLink.Execute<IViewViewModelPair>(ActionUri.Create<PatientAppointmentsController>("PastPatientAppointmentsTicketTabView"))
            };
        }
        protected override Task InitializeDataAsync()
        {
            // Called before the base initialization, so the tab list exists by the time base data
            // loading runs.
            CreateTabs();
            return base.InitializeDataAsync();
        }
    }
}
