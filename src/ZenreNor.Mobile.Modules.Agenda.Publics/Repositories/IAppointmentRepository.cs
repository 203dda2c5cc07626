using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
	/// <summary>
	/// Appointment queries and actions; most members return a service caller, not a result.
	/// </summary>
	public interface IAppointmentRepository : IRepository
	{
		/// <summary>
		/// Gets the slots for one sub-agenda on one date.
		/// </summary>
		IServiceCaller<IEnumerable<IAppointmentSlot>> MyAppointmentsServiceCaller(string subAgendaId, DateTime dateForAppointments);
		/// <summary>
		/// Capability check; callers should only offer grouping when this returns true.
		/// </summary>
		Task<bool> IsProgramOrLocationDescriptionGroupingAvailable();

        /// <summary>
        /// Return a date that has an appointment to navigate to. Returns the next date somewhere in the future that has an appointment. This is later then the current date
        /// that will be used to search for the next available date that has an appointment on it.
        /// </summary>
        /// <param name="subAgendaId"> The agendaId of the agenda that is used to find the next date with appointments.</param>
        /// <param name="currentDate"> The current date that is taken as a start point to search the next date with an appointment.</param>
        /// <returns>
        /// Return an DateTime with the date of the next available appointment
        /// </returns>
        IServiceCaller<DateTime> NextDateWithConsulationSlotsServiceCaller(string subAgendaId, DateTime currentDate);

        /// <summary>
        /// Return a date that has an appointment to navigate to. Returns the date somewhere in the past that has an appointment. This is earlier then the current date
        /// that will be used to search for the next available date that has an appointment on it.
        /// </summary>
        /// <param name="subAgendaId"> The agendaId of the agenda that is used tos find the next date with appointments.</param>
        /// <param name="currentDate"> The current date that is taken as a start point to search the next date with an appointment.</param>
        /// <returns>
        /// Return an DateTime with the date of the next available appointment.
        /// </returns>
        IServiceCaller<DateTime> PreviousDateWithConsulationSlotsServiceCaller(string subAgendaId, DateTime currentDate);
        /// <summary>
        /// With a null filter set, the call is made without a filter.
        /// </summary>
        Task<IServiceCaller<IEnumerable<IAppointmentSlot>>> MyAppointmentsForDateServiceCallerAsync(DateTime date, FilterSet filterSet = null);

		/// <summary>
		/// The given dateTime is recorded as the check-in moment.
		/// </summary>
		IServiceCaller<IAppointmentSlot> MarkAppointmentAsCheckedIn(HiXObjectReference appointmentId, DateTime dateTime);
		IServiceCaller<IAppointmentSlot> MarkAppointmentAsCheckedOut(HiXObjectReference appointmentId, DateTime dateTime);
		/// <summary>
		/// Marks the appointment as not complete without a reason;
		/// MarkAppointmentAsNotCompleteWithReason also sends the cancel reason id.
		/// </summary>
		IServiceCaller<IAppointmentSlot> MarkAppointmentAsNotComplete(HiXObjectReference appointmentId);
        IServiceCaller<IHomecareAppointment> SpawnAppointment(HiXObjectReference appointmentId);

        /// <summary>
        /// Returns no value, so callers should ask CanTakeOnAppointmentServiceCall first.
        /// </summary>
        IServiceCaller TakeOnAppointmentServiceCall(HiXObjectReference appointmentId);
        IServiceCaller<bool> CanTakeOnAppointmentServiceCall(HiXObjectReference appointmentId);

        IServiceCaller<IEnumerable<IHomecareAppointment>> GetHomecareActivitiesForExecuterAndDate(HiXObjectReference physicianId, DateTime date);

        /// <summary>
        /// Unlike the executer query, this uses the current user and a time range instead of a
        /// single date.
        /// </summary>
        IServiceCaller<IEnumerable<IAppointmentSlot>> GetMyHomecareAppointmentsForDateTimeRange(DateTime startDateTime, DateTime endDateTime);

        IServiceCaller<IAppointmentSlot> MarkAppointmentAsNotCompleteWithReason(HiXObjectReference appointmentId, HiXObjectReference cancelReasonId);

        /// <summary>
        /// Return a date that has an appointment to navigate to. Returns the date somewhere in the past that has an appointment. This is earlier then the current date
        /// that will be used to search for the next available date that has an appointment on it.
        /// </summary>
        /// <param name="agendaId"> The id of the agenda that is used to find the next date with appointments.</param>
        /// <param name="currentDate"> The current date that is taken as a start point to search the next date with an appointment.</param>
        /// <returns>
        /// Return an DateTime with the date of the next available appointment.
        /// </returns>
        IServiceCaller<DateTime> PreviousDateWithAppointmentsServiceCaller(string agendaId, DateTime currentDate);

        /// <summary>
        /// Return a date that has an appointment to navigate to. Returns the next date somewhere in the future that has an appointment. This is later then the current date
        /// that will be used to search for the next available date that has an appointment on it.
        /// </summary>
        /// <param name="agendaId"> The id of the agenda that is used to find the next date with appointments.</param>
        /// <param name="currentDate"> The current date that is taken as a start point to search the next date with an appointment.</param>
        /// <returns>
        /// Return an DateTime with the date of the next available appointment
        /// </returns>
        IServiceCaller<DateTime> NextDateWithAppointmentsServiceCaller(string agendaId, DateTime currentDate);

        /// <summary>
        /// The bool result reports whether the delete succeeded.
        /// </summary>
        IServiceCaller<bool> DeleteIndirectTimeServiceCaller(HiXObjectReference appointmentId);

        /// <summary>
        /// The appointment id picks the item to change; the indirect time carries the new values.
        /// </summary>
        IServiceCaller<bool> EditIndirectTimeServiceCaller(HiXObjectReference appointmentId, HomecareIndirectTime homecareIndirectTime);

        /// <summary>
        /// Returns the new item's id as a string; the executer id says who the time is booked for.
        /// </summary>
        IServiceCaller<string> AddIndirectTimeServiceCaller(HiXObjectReference executerId, HomecareIndirectTime homecareIndirectTime);

        /// <summary>
        /// Checked before offering appointment creation.
        /// </summary>
        Task<bool> IsCreateAppointmentAvailableAndAllowedAsync();

    }
}
