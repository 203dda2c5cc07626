/*
 * Updates an existing appointment through the agenda service and returns the server's updated
 * object. The constructor stores the appointment's reference, the mutation holder with the new
 * values and an optional movement reason. The holder's contents are read only at execution time.
 * ExecuteCallAsync first gives both patient-appointment template names, V3 and V2, to the version
 * checker and takes the template it returns. It then builds view options with that template and
 * the PatientAppointments view, and sends everything to UpdateAppointmentAsync. The class
 * attribute requires the V2 template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die het bewerken van een afspraak
    /// verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.UpdateAppointmentAsync))]
    [RequiresHasDataTemplate("PatientAppointmentTemplate_V2")]
    public class EditAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>
    {
        /// <summary>
        /// Identifies the appointment being changed. The new values come from the holder, not from
        /// this appointment.
        /// </summary>
        private readonly HiXObjectReference _appointmentId;
        private readonly AppointmentMutationHolder _appointmentMutationHolder;
        /// <summary>
        /// This is null when no movement reason was given. It is sent as the last reference before
        /// the view options.
        /// </summary>
        private readonly HiXObjectReference _movementReasonId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="appointment">De te veranderen Afspraak.</param>
        /// <param name="appointmentMutationHolder">De wijzigingen op deze afspraak die doorgevoerd moeten worden</param>
        /// <param name="movementReason">De reden die meegegeven wordt bij het bewerken (verzetten) van de afspraak.</param>
        public EditAppointmentServiceCallDefinition(IAppointmentBase appointment,
                                                    AppointmentMutationHolder appointmentMutationHolder,
                                                    ICancellationReason movementReason)
        {
            // A null appointment throws here. The holder is not checked until execution, where its
            // Agenda, Subagenda, AppointmentCode, Location and RequestingPhysician must each be
            // non-null.
            _appointmentId = appointment.ObjectId;
            _appointmentMutationHolder = appointmentMutationHolder;
            _movementReasonId = movementReason?.ObjectId;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The explicit cast means VersionChecker must be a HasVersionChecker at run time, or
            // an InvalidCastException is thrown before any service call. The returned template
            // name feeds CreateViewOptions below, so this await must finish first.
            var dataTemplate =
                await ((HasVersionChecker)VersionChecker).DataTemplateVersionerAsync("PatientAppointmentTemplate_V3",
                                                                "PatientAppointmentTemplate_V2");
            // Unlike the add call, this names both a data template and a view.
            var viewOptions = CreateViewOptions(context, dataTemplate, Views.PatientAppointments,
                                                ServiceDataOptions.DataJustCreatedView);

            // The order here is agenda, subagenda, appointment code, location, requesting
            // physician, then start, end, description, memo and movement reason. The physician
            // sits after the location, unlike in AddAppointmentAsync, so keep the order exactly as
            // it is when changing either call.
            return await GetService(context).UpdateAppointmentAsync(_appointmentId,
                                                                    _appointmentMutationHolder.Agenda.ObjectId,
                                                                    _appointmentMutationHolder.Subagenda.ObjectId,
                                                                    _appointmentMutationHolder.AppointmentCode.
                                                                                               ObjectId,
                                                                    _appointmentMutationHolder.Location.ObjectId,
                                                                    _appointmentMutationHolder.RequestingPhysician.
                                                                                               ObjectId,
                                                                    _appointmentMutationHolder.StartDateTime,
                                                                    _appointmentMutationHolder.EndDateTime,
                                                                    _appointmentMutationHolder.Description,
                                                                    _appointmentMutationHolder.Memo,
                                                                    _movementReasonId,
                                                                    viewOptions);
        }
    }
}
