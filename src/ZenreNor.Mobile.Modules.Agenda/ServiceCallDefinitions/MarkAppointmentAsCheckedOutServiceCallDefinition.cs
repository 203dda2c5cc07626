/*
 * Marks one appointment as checked out at a given time through the agenda service, and also
 * describes the expected change as a field mutation. ExecuteCallAsync picks the V2 data template
 * when the version checker reports it exists, and otherwise keeps the original one; it then calls
 * MarkAppointmentAsCheckedOutAsync. GenerateMutation writes the completion flag, the completion
 * text and the departure time. The cache inputs are the appointment reference and the time.
 * DefaultResult is an exchange object keyed by the appointment reference.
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
    ///     as checked-out.
    /// </summary>
    [FriendlyName("Agenda", "MarkAppointmentAsCheckedOutServiceCallDefinition_Name")]
    class MarkAppointmentAsCheckedOutServiceCallDefinition :
        HasServiceCallDefinition<IAgendaServiceAsync, ExchangeObject>, ISupportsCache, ISupportsMutation
    {
        private readonly HiXObjectReference _appointmentId;

        private readonly DateTime _dateTime;

        protected override string ResultClassId { get; } = "AGENDA_AFSPRAAK";

        /// <param name="appointmentId">The <see cref="HiXObjectReference" /> of the appointment.</param>
        public MarkAppointmentAsCheckedOutServiceCallDefinition(HiXObjectReference appointmentId, DateTime dateTime)
        {
            // A null reference throws at once. The DateTime is a value type and is stored exactly
            // as given.
            _appointmentId = appointmentId ?? throw new ArgumentNullException(nameof(appointmentId));
            _dateTime = dateTime;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Root;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// A new root object is created on each get, keyed only from the appointment reference; no
        /// fields are set on it here.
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
            var dataTemplate = "HomecareAppointmentTemplate";
            // The cast to HasVersionChecker throws InvalidCastException if VersionChecker is of
            // another type. If the server has HomecareAppointmentTemplate_V2, that template is
            // used; otherwise the first name stays.
            if (await ((HasVersionChecker)VersionChecker).DataTemplatesExistsAsync(new[] { "HomecareAppointmentTemplate_V2" }))
            {
                dataTemplate = "HomecareAppointmentTemplate_V2";
            }
            var options = CreateViewOptions(context, dataTemplate, Constants.Views.HomecareAppointments, ServiceDataOptions.IncludeSubReferences);
            return await GetService(context).MarkAppointmentAsCheckedOutAsync(_appointmentId, _dateTime, options);
        }

        IMutationBuilder ISupportsMutation.GenerateMutation(IMutationFactory factory)
        {
            var builder = factory.Update(_appointmentId);
            // Sets VoldaanBoolean to true, Voldaan to the complete constant, and Vertrektijd to
            // the time passed to the constructor. Aankomsttijd is left untouched.
            builder.MutateField("VoldaanBoolean", ExchangeFieldValueType.Boolean, true);
            builder.MutateField("Voldaan", ExchangeFieldValueType.String, AppointmentTypeConstants.STR_AppointmentIsComplete);
            builder.MutateField("Vertrektijd", ExchangeFieldValueType.DateTime, _dateTime);
            return builder;
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // Both constructor values are inputs, so the same appointment checked out at two
                // different times gives two distinct input sets.
                yield return CacheInput.For("appointmentId", _appointmentId);
                yield return CacheInput.For("dateTime", _dateTime);
            }
        }
    }
}
