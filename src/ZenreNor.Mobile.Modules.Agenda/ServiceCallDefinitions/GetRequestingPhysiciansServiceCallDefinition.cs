/*
 * Retrieves the requesting physicians available for an appointment as a paged collection from the
 * agenda service. It stores the appointment id, builds query options from the physician template
 * with no view, and applies a filter only when GetFilter returns one. GetFilter is the extension
 * point: the base returns null, while the filtered subclasses in this namespace return a
 * single-physician filter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Definition to retrieve a list of requesting physicians based on an appointment.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetRequestingPhysicianLookupFromAppointmentAsync))]
    public class GetRequestingPhysiciansServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAgendaServiceAsync>
    {
        private readonly HiXObjectReference _appointmentId;

        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.Physician;

        /// <summary>
        /// Initializes a new instance of <see cref="GetRequestingPhysiciansServiceCallDefinition" />.
        /// </summary>
        /// <param name="appointment">The appointment for which to retrieve physicians.</param>
        public GetRequestingPhysiciansServiceCallDefinition(AppointmentWithPatient appointment)
        {
            // A null appointment gives a null id, which is forwarded to the service as is.
            _appointmentId = appointment?.ObjectId;
        }

        /// <summary>
        /// Gets a filter
        /// </summary>
        protected virtual FilterSet GetFilter() => null;

        #region Overrides of HasObjectServiceCallDefinition<IAgendaServiceAsync>

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var aerServiceQueryOptions = CreateQueryOptions(context, DataTemplates.PhysicianTemplate, null, ServiceDataOptions.IncludeData);

            // GetFilter is called on every execution, so subclasses can compute the filter from
            // their own fields.
            var filter = GetFilter();

            // Without a filter, the FilterOptions set by CreateQueryOptions are left untouched and
            // not overwritten with null.
            if (filter != null)
            {
                aerServiceQueryOptions.FilterOptions = filter;
            }

            return GetService(context).GetRequestingPhysicianLookupFromAppointmentAsync(_appointmentId, aerServiceQueryOptions);
        }

        #endregion
    }
}
