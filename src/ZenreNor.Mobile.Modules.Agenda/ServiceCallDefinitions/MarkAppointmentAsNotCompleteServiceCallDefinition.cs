/*
 * Returns one appointment to not complete through the agenda service, and describes the matching
 * field changes as a mutation. Unlike the checked-out call, it requires the V2 template through an
 * attribute and always uses it, builds its view path from ApplicationInfo.ApplicationViewFolder,
 * and takes no time. Its cache inputs hold only the appointment reference.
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
    /// Service call to mark an appointment with a given <see cref="HiXObjectReference"/> <paramref name="appointmentId"/> as not complete.
    /// </summary>
    [FriendlyName("Agenda", "MarkAppointmentAsNotCompleteServiceCallDefinition_Name")]
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.MarkAppointmentAsNotCompleteAsync))]
    [RequiresHasDataTemplate("HomecareAppointmentTemplate_V2")]
    class MarkAppointmentAsNotCompleteServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>, ISupportsCache, ISupportsMutation
    {
        readonly HiXObjectReference _appointmentId;

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";


        /// <param name="appointmentId">The <see cref="HiXObjectReference"/> of the appointment.</param>
        public MarkAppointmentAsNotCompleteServiceCallDefinition(HiXObjectReference appointmentId)
        {
            // A null reference throws ArgumentNullException before any field is set.
            if (appointmentId != null)
                _appointmentId = appointmentId;
            else
                throw new ArgumentNullException(nameof(appointmentId));
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Root;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;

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
            // The view path joins ApplicationViewFolder and HomecareAppointments directly, with no
            // separator inserted between them.
            var options = CreateViewOptions(context, "HomecareAppointmentTemplate_V2", $"{ApplicationInfo.ApplicationViewFolder}HomecareAppointments", ServiceDataOptions.IncludeSubReferences);
            return await GetService(context).MarkAppointmentAsNotCompleteAsync(_appointmentId, options);
        }

        IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
        {
            // Sets VoldaanBoolean to false and Voldaan to the literal "N". Both Aankomsttijd and
            // Vertrektijd are set to CSDateTime.CSEMPTYDT, so both times recorded at check-in and
            // check-out are reset together.
            var builder = factory.Update(_appointmentId);
            builder.MutateField (@"VoldaanBoolean", ExchangeFieldValueType.Boolean, false);
            builder.MutateField(@"Voldaan", ExchangeFieldValueType.String, "N");
            builder.MutateField(@"Aankomsttijd", ExchangeFieldValueType.DateTime, CSDateTime.CSEMPTYDT);
            builder.MutateField(@"Vertrektijd", ExchangeFieldValueType.DateTime, CSDateTime.CSEMPTYDT);
            return builder;
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // Only the appointment is an input, so two such calls on the same appointment
                // produce identical inputs.
                yield return CacheInput.For("appointmentId", _appointmentId);
            }
        }
    }
}
