/*
 * Wraps an exchange object as a patient appointment ticket. It exposes the planned start date and
 * time, whether the appointment falls today or tomorrow, and a logo URL kept only in memory.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    public class PatientAppointmentTicket : ObjectModel, IPatientAppointmentTicket
    {
        private string _logoUrl;

        public PatientAppointmentTicket(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// A missing or non-DateTime value falls back to CSDateTime.CSEMPTYDT rather than throwing.
        /// </summary>
        public DateTime StartDatePlan => this["PlanObject.StartDatePlan"]?.Value as DateTime? ?? CSDateTime.CSEMPTYDT;

        public DateTime StartTimePlan => this["PlanObject.StartTimePlan"]?.Value as DateTime? ?? CSDateTime.CSEMPTYDT;

        /// <summary>
        /// Only the date part is compared, so an appointment late tomorrow still counts while one
        /// from yesterday does not.
        /// </summary>
        public bool IsDueWithinADay => StartDatePlan.Date == DateTime.Today ||
                                       StartDatePlan.Date == DateTime.Today.AddDays(1);

        public string LogoUrl
        {
            get => _logoUrl;
            set => _logoUrl = value;
        }
    }
}
