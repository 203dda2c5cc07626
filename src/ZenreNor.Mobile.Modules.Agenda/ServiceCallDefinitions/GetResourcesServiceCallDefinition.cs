/*
 * Fetches the resources of one appointment for authorization. The appointment's object id is
 * captured at construction and sent to GetResourcesForAuthorizationAsync with query options from
 * the resource appointment authorization template and the appointment resources view. The result
 * is a collection carrying the appointment class id. GetPatientResourcesServiceCallDefinition
 * reuses this class with a different level.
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
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetResourcesForAuthorizationAsync))]
    internal class GetResourcesServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>
    {
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;
        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.Appointment;

        /// <summary>
        /// Initializes a new instance of <see cref="GetResourcesServiceCallDefinition" />.
        /// </summary>
        /// <param name="appointment">The appointment for which to retrieve resources.</param>
        public GetResourcesServiceCallDefinition(IAppointmentBase appointment)
        {
            // A null appointment leaves the id null; that null is forwarded to the service
            // unchanged.
            _appointmentId = appointment?.ObjectId;
        }

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This template also shapes the object returned by
            // SetResourceAuthorizeValuesServiceCallDefinition, so reading and writing resource
            // values use the same layout.
            var serviceQueryOptions = CreateQueryOptions(context, DataTemplates.ResourceAppointmentAuthorizationTemplate, Views.AppointmentResources, ServiceDataOptions.IncludeData);

            return GetService(context).GetResourcesForAuthorizationAsync(_appointmentId, serviceQueryOptions);
        }

        #endregion
    }
}
