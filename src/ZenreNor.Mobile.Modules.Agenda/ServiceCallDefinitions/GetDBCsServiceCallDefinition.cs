/*
 * Looks up the DBC entries linked to one appointment through the agenda service. Only the
 * appointment's object id is kept, and at execution it is passed with query options built from the
 * DBC view and no data template. The result is a collection tagged with the fixed result class id
 * below.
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
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetDBCLookupFromAppointmentAsync")]
    internal class GetDBCsServiceCallDefinition : HasCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "EPISODE_DBCPER";

        /// <summary>
        /// Initializes a new instance of <see cref="GetDBCsServiceCallDefinition" />.
        /// </summary>
        /// <param name="appointment">The appointment for which to retrieve DBCs.</param>
        public GetDBCsServiceCallDefinition(IAppointmentBase appointment)
        {
            // A null appointment leaves the id null instead of throwing here; that null is then
            // sent to the service as is.
            _appointmentId = appointment?.ObjectId;
        }

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        /// <summary>
        /// Query options are rebuilt from the given context on every execution rather than stored
        /// in a field.
        /// </summary>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) =>
            GetService(context)
                .GetDBCLookupFromAppointmentAsync(_appointmentId, CreateQueryOptions(context, null, Views.DBC, ServiceDataOptions.IncludeData));

        #endregion
    }
}
