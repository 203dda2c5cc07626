/*
 * Sends a new appointment to the agenda service and returns the server's ExchangeObject for it.
 * The constructor only stores an AppointmentMutationHolder, and nothing is read from it until
 * ExecuteCallAsync runs. ExecuteCallAsync first builds view options with no template or view name
 * and the just-created data option. It then passes the holder's object references, times and texts
 * to AddAppointmentAsync.
 */
using System;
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
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die het toevoegen van een afspraak verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.AddAppointmentAsync))]
    public class AddAppointmentServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>
    {
        /// <summary>
        /// Source of every argument to AddAppointmentAsync. Agenda, Subagenda, RequestingPhysician,
        /// AppointmentCode and Location are dereferenced for their ObjectId without null checks, so
        /// each must be set before the call runs.
        /// </summary>
        private readonly AppointmentMutationHolder _appointmentMutationHolder;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        /// <summary>
        /// Constructor
        /// </summary>
        public AddAppointmentServiceCallDefinition(AppointmentMutationHolder appointmentMutationHolder)
        {
            // There is no null check here, so a null holder only fails later, inside
            // ExecuteCallAsync.
            _appointmentMutationHolder = appointmentMutationHolder;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template and no view name are given, unlike the edit and authorize calls,
            // which name both.
            var viewOptions = CreateViewOptions(context, null, null,
                                                ServiceDataOptions.DataJustCreatedView);

            // The argument order is agenda, subagenda, requesting physician, appointment code,
            // location, then start, end, description and memo. UpdateAppointmentAsync in the edit
            // definition puts the physician after the location, so the two argument lists cannot
            // be copied across unchanged.
            return await GetService(context).AddAppointmentAsync(_appointmentMutationHolder.Agenda.ObjectId,
                                                                 _appointmentMutationHolder.Subagenda.ObjectId,
                                                                 _appointmentMutationHolder.RequestingPhysician.
                                                                                            ObjectId,
                                                                 _appointmentMutationHolder.AppointmentCode.ObjectId,
                                                                 _appointmentMutationHolder.Location.ObjectId,
                                                                 _appointmentMutationHolder.StartDateTime,
                                                                 _appointmentMutationHolder.EndDateTime,
                                                                 _appointmentMutationHolder.Description,
                                                                 _appointmentMutationHolder.Memo,
                                                                 viewOptions);
        }
    }
}
