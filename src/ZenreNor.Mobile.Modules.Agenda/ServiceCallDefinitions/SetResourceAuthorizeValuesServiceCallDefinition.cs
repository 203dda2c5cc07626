/*
 * Writes the authorized direct time and its validated flag for one resource appointment through
 * the agenda service, returning the updated appointment object. The resource appointment's object
 * id, the minute count and the flag are fixed at construction. They are sent unchanged with view
 * options built from the resource appointment authorization template. Data access is declared
 * read-write.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.SetResourceAuthorizationValuesAsync))]
    public class SetResourceAuthorizeValuesServiceCallDefinition : HasObjectServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXObjectReference _resourceAppointmentId;
        /// <summary>
        /// Minutes as given by the caller, with no conversion or range check: 90 is sent as 90, and
        /// a negative value is passed through as well.
        /// </summary>
        private readonly int _directTime;
        /// <summary>
        /// Sent alongside the minutes; the two values are not cross-checked here.
        /// </summary>
        private readonly bool _directTimeValidated;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;
        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.Appointment;
        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWriteAccess;

        /// <summary>
        /// Initializes a new instance of <see cref="SetResourceAuthorizeValuesServiceCallDefinition" />.
        /// </summary>
        /// <param name="resourceAppointment">The appointment for which to set the values.</param>
        /// <param name="directTimeInMinutes">The direct time in minutes that should be authorize.</param>
        /// <param name="directTimeValidated">The direct time validated value.</param>
        public SetResourceAuthorizeValuesServiceCallDefinition(IAuthorizationAppointmentResource resourceAppointment, int directTimeInMinutes, bool directTimeValidated)
        {
            // A null resource appointment yields a null id that is forwarded to the service
            // unchanged.
            _resourceAppointmentId = resourceAppointment?.ObjectId;
            _directTime = directTimeInMinutes;
            _directTimeValidated = directTimeValidated;
        }

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No view name is passed; only the template shapes the returned object.
            var serviceViewOptions = CreateViewOptions(context, DataTemplates.ResourceAppointmentAuthorizationTemplate, null, ServiceDataOptions.IncludeData);

            return GetService(context).SetResourceAuthorizationValuesAsync(_resourceAppointmentId, _directTime, _directTimeValidated, serviceViewOptions);
        }

        #endregion
    }
}
