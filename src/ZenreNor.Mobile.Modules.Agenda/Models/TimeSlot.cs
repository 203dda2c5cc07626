/*
 * Wraps an exchange object as an agenda time slot with its subagenda, location, appointment codes
 * and a display text built by TimeSlotDisplay.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    [Model("AGENDA_AFSPRAAKSLOT", DataTemplate = "TimeSlotTemplate")]
    public class TimeSlot : ObjectModel, ITimeSlot
    {
        public TimeSlot(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public DateTime Date => (DateTime) this["Datum"]?.Value;
        public DateTime Time => (DateTime) this["Tijd"]?.Value;
        /// <summary>
        /// The day comes from Datum and the time of day from Tijd. A Tijd of 09:30 gives 09:30 on
        /// Datum's day, and a Duur of 45 then makes EndDateTime 10:15.
        /// </summary>
        public DateTime StartDateTime => Date.Date.Add(Time.TimeOfDay);
        public DateTime EndDateTime => StartDateTime.AddMinutes(Duration);
        public ISubAgenda Subagenda => this["Subagenda"]?.Value as ISubAgenda;
        public int Duration => (int) this["Duur"]?.Value;
        public ILocation Location => this["AgendaLocation"]?.Value as ILocation;
        public IEnumerable<IAppointmentCode> AppointmentCodes => this["AfspraakCodes"].ObjectModelFieldValueToCollection<IAppointmentCode>();

        public string DisplayValue => new TimeSlotDisplay(Date, Time).DisplayValue;
    }
}
