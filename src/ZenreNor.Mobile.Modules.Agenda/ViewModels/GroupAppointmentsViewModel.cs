/*
 * Lists the appointments inside one group appointment. The object passed to the constructor is
 * stored in GroupAppointment and handed to the only data provider that GetDataProviders yields.
 * Patient selection behaviour comes from PatientSelectionViewModel.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

using static ZenreNor.Mobile.Core.Extensions.ActivityIndicatorExtensions;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class GroupAppointmentsViewModel : PatientSelectionViewModel
    {
        public IObjectModel GroupAppointment { get; set; }

        public GroupAppointmentsViewModel(IObjectModel groupAppointment)
        {
            GroupAppointment = groupAppointment;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The provider is created when the sequence is enumerated, so it receives whatever
            // GroupAppointment holds at that moment.
            yield return new AppointmentsInGroupDataProvider(GroupAppointment);
        }
    }
}
