/*
 * Exposes the agenda start action: an awaited feature check on the appointment repository decides
 * whether the header view or its WithoutHeader variant is built, and each view model gets its own
 * new DefaultDateNavigator. The Show method is the navigation entry that points at that action
 * through the controller's Name.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using ZenreNor.Mobile.Modules.Agenda.Navigators;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Deze controller is verantwoordelijk voor het beheer van de agenda.
    /// </summary>
    [LogicClassId("AGENDA_AGENDA")]
    public class AgendaController : ActionController
    {
        /// <summary>
        /// Resolved from ServiceLocator.Default on every access rather than stored, so each call of
        /// the action looks the service up again.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// Toon I.M.V.V. Agenda/SelectPatientByAgendaView
        /// </summary>
        [OverviewType(OverviewType.Start)]
        [ActionText("Agenda/Agenda_Title")]
        [ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
        public async Task<ViewResult> SelectPatientByAgendaView()
        {
            // When the grouping check returns true the header variant is returned; otherwise
            // control falls through to the WithoutHeader view.
            if (await RepositoryService.GetRepository<IAppointmentRepository>().IsProgramOrLocationDescriptionGroupingAvailable())
            {
                // The view model is created inside the lambda, so nothing is constructed until the
                // ViewResult invokes the factory.
                return new ViewResult<ISelectPatientByMyAppointmentView>(
                    () => new SelectPatientByMyAppointmentViewModel(new DefaultDateNavigator())
                );
            }

            return new ViewResult<ISelectPatientByMyAppointmentWithoutHeaderView>(
                () => new SelectPatientByMyAppointmentWithoutHeaderViewModel(new DefaultDateNavigator())
            );
        }

        public ShowViewResult ShowSelectPatientByAgendaView()
        {
            return new ShowViewResult($"{Name}/SelectPatientByAgendaView");
        }
    }
}
