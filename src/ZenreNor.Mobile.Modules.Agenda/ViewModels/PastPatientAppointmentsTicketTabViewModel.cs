using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.Publics;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Provides the Tab view model for a tab which contains the past appointments of a patient.
    /// </summary>
    public class PastPatientAppointmentsTicketTabViewModel : PatientAppointmentsTicketTabContentViewModel
    {
        /// <summary>
        /// Tab title comes from the Agenda resources.
        /// </summary>
        public override string Title => ResourceService.GetResource("Agenda",
            "PatientAppointments_Past_Title");

        /// <summary>
        /// Initializes a new instance of <see cref="PastPatientAppointmentsTicketTabViewModel"/>.
        /// </summary>
        public PastPatientAppointmentsTicketTabViewModel() : base()
        {
        }

        /// <see cref="ZenreNor.Mobile.Core.Mvvm.CollectionViewModel{T}.GetDataProviders"/>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // A new provider is created on each call, so every load starts fresh.
            yield return new PastPatientAppointmentsTicketDataProvider();
        }
    }
}
