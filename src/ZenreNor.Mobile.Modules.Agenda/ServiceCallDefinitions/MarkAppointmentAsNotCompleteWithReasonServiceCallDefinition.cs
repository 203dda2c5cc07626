/*
 * Marks one appointment as not complete with a cancel reason. Both references go to the agenda
 * service, and the mutation also stores the reason. Unlike the plain not-complete call, it
 * declares no data template attribute and passes null for both the template and the view name. Its
 * cache inputs include the reason, not just the appointment.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    ///     Service call to mark an appointment with a given <see cref="HiXObjectReference" /> <paramref name="appointmentId" />
    ///     as not complete.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.MarkAppointmentAsNotCompleteWithReasonAsync))]
    class MarkAppointmentAsNotCompleteWithReasonServiceCallDefinition :
        HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>, ISupportsCache, ISupportsMutation
    {
        private readonly HiXObjectReference _appointmentId;

        private readonly HiXObjectReference _cancelReasonId;

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

        /// <param name="appointmentId">The <see cref="HiXObjectReference" /> of the appointment.</param>
        public MarkAppointmentAsNotCompleteWithReasonServiceCallDefinition(HiXObjectReference appointmentId, HiXObjectReference cancelReasonId)
        {
            // A null argument does not throw here; each field keeps the reference given for it.
            _appointmentId = appointmentId;
            _cancelReasonId = cancelReasonId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Root;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// Keyed from the appointment reference alone; the cancel reason plays no part in the
        /// default result.
        /// </summary>
        protected override ExchangeObject DefaultResult
        {
            get
            {
                var creator = new ExchangeObjectCreator();

                var exchangeObjectManagerKey = creator.CreateObjectKey(_appointmentId);

                return creator.CreateRootObject(exchangeObjectManagerKey);
            }
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the sub-reference flag is given; both the template and the view argument are
            // null.
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeSubReferences);
            return await GetService(context).MarkAppointmentAsNotCompleteWithReasonAsync(_appointmentId, _cancelReasonId, options);
        }

        IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
        {
            // Matches the plain not-complete mutation, except that Voldaan takes a named constant
            // instead of a literal and RedenMutatie is also written.
            var builder = factory.Update(_appointmentId);
            builder.MutateField("VoldaanBoolean", ExchangeFieldValueType.Boolean, false);
            builder.MutateField("Voldaan", ExchangeFieldValueType.String, AppointmentTypeConstants.STR_AppointmentNotComplete);
            // The reason is written as a reference-typed field holding the cancel reason id,
            // exactly as passed to the constructor.
            builder.MutateField("RedenMutatie", ExchangeFieldValueType.Reference, _cancelReasonId);
            builder.MutateField("Aankomsttijd", ExchangeFieldValueType.DateTime, CSDateTime.CSEMPTYDT);
            builder.MutateField("Vertrektijd", ExchangeFieldValueType.DateTime, CSDateTime.CSEMPTYDT);
            return builder;
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // Both references are inputs, so marking the same appointment with two different
                // reasons gives two distinct input sets.
                yield return CacheInput.For("appointmentId", _appointmentId);
                yield return CacheInput.For("cancelReasonId", _cancelReasonId);
            }
        }
    }
}
