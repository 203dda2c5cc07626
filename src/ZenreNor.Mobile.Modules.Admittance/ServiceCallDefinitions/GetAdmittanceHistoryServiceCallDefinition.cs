/*
 * Requests the admittance history from the admittance service as a collection whose result class
 * id is OPNAME_OPNAME. Query options combine the fixed data template with a view the caller may
 * choose. The attributes declare the service operation and data template this call needs.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    /// <summary>CDO definition for retrieving the admittance history.</summary>
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetAdmittanceHistoryAsync))]
    [RequiresHasDataTemplate(ViewTemplate)]
    internal class GetAdmittanceHistoryServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        /// <summary>
        /// The same constant feeds both the RequiresHasDataTemplate attribute and the query
        /// options, so the two cannot drift apart.
        /// </summary>
        private const string ViewTemplate = @"MeasurementAdmittanceInfo";

        private readonly string _viewTemplate;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Full;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = @"OPNAME_OPNAME";

        /// <param name="viewTemplate">View which will be used. If null the default views will be used.</param>
        public GetAdmittanceHistoryServiceCallDefinition(string viewTemplate = null)
        {
            // A null value is stored as is and passed on to CreateQueryOptions, which then falls
            // back to the default views.
            _viewTemplate = viewTemplate;
        }

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options are rebuilt from the context on each execution.
            var queryOptions = CreateQueryOptions(context, ViewTemplate, _viewTemplate);
            return GetService(context)
                .GetAdmittanceHistoryAsync(queryOptions);
        }
    }
}
