/*
 * Stores the group appointment passed to the constructor in a settable GroupAppointment property.
 * It overrides no members, so any loading, selection or display behaviour is whatever
 * PatientSelectionViewModel does by default.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.MacAllan;

using static ZenreNor.Mobile.Core.Extensions.ActivityIndicatorExtensions;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    [System.Obsolete]
    public class LegacyGroupAppointmentsViewModel : PatientSelectionViewModel
    {
        public IObjectModel GroupAppointment { get; set; }

        public LegacyGroupAppointmentsViewModel(IObjectModel groupAppointment)
        {
            GroupAppointment = groupAppointment;
        }
    }
}
