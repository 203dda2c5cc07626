using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition class to retrieve the <see cref="ArtsL"/> which can be put in the input context.
    /// </summary>
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), "GetPhysiciansForInputContextAsync")]
    [RequiresHasDataTemplate("PhysiciansTemplate")]
    internal class GetInputContextPhysiciansServiceCallDefinition : HasCollectionServiceCallDefinition<IMasterDataServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Null when no view was given. It is passed to the query options as it is.
        /// </summary>
        private readonly string _viewName;

        /// <summary>
        /// Gets the inputs.
        /// </summary>
        /// <value>The inputs.</value>
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "CSZISLIB_ARTS";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInputContextPhysiciansServiceCallDefinition"/> class.
        /// </summary>
        public GetInputContextPhysiciansServiceCallDefinition(string viewName = null)
        {
            // Each view name needs its own instance, because the view is fixed once the object is
            // built.
            _viewName = viewName;
        }

        /// <summary>
        /// Gets the result of the call and checks the data in case of exceptions.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A call result object containing the result with return status value.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The data level differs from the other definitions: this class uses
            // ClientActionHelperLevel.Data, while the reference lists use Values. Value sets are
            // still included.
            ServiceQueryOptions options = CreateQueryOptions(context, "PhysiciansTemplate", _viewName, ServiceDataOptions.IncludeValueSets);
            // Inputs returns null, so ISupportsCache receives no cache inputs from this
            // definition.
            return await GetService(context).GetPhysiciansForInputContextAsync(options);
        }

        /// <summary>
        /// Gets a value indicating whether the result has to be cached or not. 
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;
    }
}
