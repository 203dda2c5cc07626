using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using SharedConstants = ZenreNor.PlatformServices.Shared.SharedConstants;
using System;

namespace ZenreNor.Mobile.Modules.Agenda.Models
{
    /// <summary>
    /// A representation of an agenda appointment (AGENDA_APPTMT)
    /// </summary>
    [Model("AGENDA_AFSPRAAK")]
    public class Appointment : AppointmentWithPatient, IEditableAppointment, IAppointment
    {
        /// <inheritdoc />
        public Appointment(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets whether or not this is an parentGroupAppointment.
        /// </summary>
        public bool IsParentGroupAppointment => (this["IsOuderGroepsAfspraak"]?.Value as bool?) ?? false;

        /// <summary>
        /// Gets whether or not this is an groupAppointment.
        /// </summary>
        public bool IsGroupAppointment => (this["IsGroepsafspraak"]?.Value as bool?) ?? false;

        /// <summary>
        /// Gets whether or not this is an multiResource.
        /// </summary>
        public bool IsMultiResource => (this["IsMultiResource"]?.Value as bool?) ?? false;

        /// <summary>
        /// Gets whether or not this is an combinationAppointment.
        /// </summary>
        public bool IsCombinationAppointment => (this["IsCombinatieAfspraak"]?.Value as bool?) ?? false;

        /// <summary>
        /// The appointment memo.
        /// </summary>
        public string Memo => (string) this["Memo"]?.Value;

        /// <summary>
        /// The appointments description, e.g. All day.
        /// </summary>
        public string AppointmentDescription => (string) this["Omschrijving"]?.Value;

        /// <summary>
        /// The AppointmentCode associated with this appointment.
        /// </summary>
        public IAppointmentCode AppointmentCode => this["AfspraakCode"]?.Value as IAppointmentCode;

        /// <summary>
        /// The AppointmentType as a string.
        /// </summary>
        public string AppointmentType => (string) this["AfspraakTypeID"]?.Value;

        /// <summary>
        /// The agenda to which the appointment belongs.
        /// </summary>
        public IAgenda Agenda => this["Agenda"]?.Value as IAgenda;

        /// <summary>
        /// The subagenda to which the appointment belongs.
        /// </summary>
        public ISubAgenda Subagenda => this["Subagenda"]?.Value as ISubAgenda;

        /// <summary>
        /// The agendalocation to which the appointment belongs.
        /// </summary>
        public ILocation Location => this["AgendaLocation"]?.Value as ILocation;

        /// <summary>
        /// The physician that requested this appointment.
        /// </summary>
        public IPhysician RequestingPhysician => this["AanvragendArts"]?.Value as IPhysician;

        /// <summary>
        /// The AgendaSettings for this appointment.
        /// </summary>
        public AgendaSettings AgendaSettings => this["Agenda.AgendaInstellingen"].Value as AgendaSettings;

        /// <summary>
        /// Whether or not this appointment has been authorized.
        /// </summary>
        public bool IsAuthorized => (this["Geautoriseerd"]?.Value as bool?) ?? false;

        /// <summary>
        /// The start date of this appointment.
        /// </summary>
        public DateTime StartDatePlan => (this["PlanObject.StartDatePlan"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;

        /// <summary>
        /// The start time of this appointment.
        /// </summary>
        public DateTime StartTimePlan => (this["PlanObject.StartTimePlan"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;

        /// <summary>
        /// The end date of this appointment.
        /// </summary>
        public DateTime EndDatePlan => (this["PlanObject.EndDatePlan"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;

        /// <summary>
        /// The end time of this appointment.
        /// </summary>
        public DateTime EndTimePlan => (this["PlanObject.EndTimePlan"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;

        /// <summary>
        /// Date from when the appointment starts(Legacy).
        /// </summary>
        [Obsolete]
        public DateTime LegacyDate => StartDatePlan != SharedConstants.CSDateTime.CSEMPTYDT ? StartDatePlan : (this["Datum"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;

        /// <summary>
        /// Time from when the appointment starts(Legacy).
        /// </summary>
        [Obsolete]
        public DateTime LegacyTime => StartTimePlan != SharedConstants.CSDateTime.CSEMPTYDT ? StartTimePlan : (this["Tijd"]?.Value as DateTime?) ?? SharedConstants.CSDateTime.CSEMPTYDT;
    }
}
