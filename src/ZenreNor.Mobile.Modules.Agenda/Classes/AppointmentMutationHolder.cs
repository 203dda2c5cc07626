/*
 * Bundles the agenda, subagenda, appointment code, requesting physician, location, memo and
 * description, which are fixed at construction, with a start and end time that can be set later
 * through FillDates or the setters.
 */
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using System;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    public class AppointmentMutationHolder
    {
        public IAgenda Agenda { get; }
        public ISubAgenda Subagenda { get; }
        public IAppointmentCode AppointmentCode { get; }
        public IPhysician RequestingPhysician { get; }
        public ILocation Location { get; }
        public string Memo { get; }
        public string Description { get; }

        /// <summary>
        /// Starts as CSDateTime.CSEMPTYDT and keeps it until FillDates or the setter assigns a
        /// value; EndDateTime starts the same way.
        /// </summary>
        public DateTime StartDateTime { get; set; } = CSDateTime.CSEMPTYDT;

        public DateTime EndDateTime { get; set; } = CSDateTime.CSEMPTYDT;

        public AppointmentMutationHolder(IAgenda agenda, ISubAgenda subagenda, IAppointmentCode appointmentCode, IPhysician requestingPhysician, ILocation location, string memo, string description)
        {
            Agenda = agenda;
            Subagenda = subagenda;
            AppointmentCode = appointmentCode;
            RequestingPhysician = requestingPhysician;
            Location = location;
            Memo = memo;
            Description = description;
        }
        
        /// <summary>
        /// Sets both times without checking their order and returns the same instance, so it can be
        /// chained right after the constructor, as in new
        /// AppointmentMutationHolder(...).FillDates(start, end).
        /// </summary>
        public AppointmentMutationHolder FillDates(DateTime startDateTime, DateTime endDateTime)
        {
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            return this;
        }
    }
}
