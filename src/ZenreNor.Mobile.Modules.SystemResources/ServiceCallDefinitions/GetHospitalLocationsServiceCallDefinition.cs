using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to get the hospital locations
    /// </summary>
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), "GetHospitalLocationsAsync")]
    [RequiresHasDataTemplate("HospitalLocationTemplate")]
    internal sealed class GetHospitalLocationsServiceCallDefinition : HasCollectionServiceCallDefinition<IMasterDataServiceAsync>
    {
        /// <summary>
        /// Null means no view was given. CreateQueryOptions then receives null, the same as the
        /// holidays call.
        /// </summary>
        private readonly string _viewName;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "CSZISLIB_LOCCODE";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetHospitalLocationsServiceCallDefinition"/> class.
        /// </summary>
        public GetHospitalLocationsServiceCallDefinition(string viewName = null)
        {
            _viewName = viewName;
        }

        /// <summary>
        /// The parameterless private constructor leaves the view name null. The public constructor
        /// with its default argument already covers this case for callers.
        /// </summary>
        private GetHospitalLocationsServiceCallDefinition()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the result can be cached or not. 
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Values;

        /// <summary>
        /// Executes the service call for this definition with specified parameters.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A call result object containing the exchange collection.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name here must match the RequiresHasDataTemplate attribute on the
            // class. That way the requirement checked before the call is the one actually sent.
            ServiceQueryOptions options = CreateQueryOptions(context, "HospitalLocationTemplate", _viewName, ServiceDataOptions.IncludeValueSets);
            // ClientActionHelperLevel.Values on this class marks the result as reference values,
            // like holidays and specialisms.
            return await GetService(context).GetHospitalLocationsAsync(options);
        }
    }
}
