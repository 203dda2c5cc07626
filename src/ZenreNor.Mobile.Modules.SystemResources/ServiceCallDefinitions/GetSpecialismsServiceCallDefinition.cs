using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to get the Specialisms
    /// </summary>
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), "GetSpecialismsAsync")]
    [RequiresHasDataTemplate("SpecialismTemplate")]
    internal class GetSpecialismsServiceCallDefinition : HasCollectionServiceCallDefinition<IMasterDataServiceAsync>
    {
        /// <summary>
        /// Null when no view was given. The call then uses only the template and value sets.
        /// </summary>
        private readonly string _viewName;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "CSZISLIB_SPEC";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GetSpecialismsServiceCallDefinition"/> class.
        /// </summary>
        public GetSpecialismsServiceCallDefinition(string viewName = null)
        {
            _viewName = viewName;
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
            // The template name must match the RequiresHasDataTemplate attribute on the class, or
            // the pre-call requirement and the query will differ.
            ServiceQueryOptions options = CreateQueryOptions(context, "SpecialismTemplate", _viewName, ServiceDataOptions.IncludeValueSets);
            // Specialisms go to ISpecialismRepository, and their level is Values like the other
            // reference lists.
            return await GetService(context).GetSpecialismsAsync(options);
        }
    }
}
