/*
 * Describes the service call that fetches the filter data for the user's active emergency
 * registrations. It asks a version checker which of two data template names to use, builds query
 * options for the FilterDataView with that template, and calls the emergency room service. Its
 * attributes declare the service operation and data template the call needs, and it takes part in
 * caching without cache inputs.
 */
namespace ZenreNor.Mobile.Modules.EmergencyRoom.ServiceCallDefinitions
{
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Cache;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Repositories;
    using ZenreNor.PlatformServices.EmergencyRoom.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Defines which <see cref="FilterDataRepository" /> service should be called, to call the right service operation
    /// and process the data supplied by the operation.
    /// </summary>
    [RequiresHasOperation(typeof(IEmergencyRoomServiceAsync), nameof(IEmergencyRoomServiceAsync.GetMyActiveRegistrationFilterDataAsync))]
    [RequiresHasDataTemplate("ActiveRegistrationFilterData")]
    public class FilterDataServiceCallDefinition : HasObjectServiceCallDefinition<IEmergencyRoomServiceAsync>, ISupportsCache
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "ER_FILTERDAT";

        /// <inheritdoc />
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The checker is given the V2 template name and the earlier name, and it returns the
            // name that goes into the query options.
            var versionToUse = await VersionChecker.DataTemplateVersionerAsync(
                "ActiveRegistrationFilterDataV2",
                "ActiveRegistrationFilterData");

            // The result holds non-entity data, so the query carries the
            // ContainsNonEntityResultData flag along with the repository's filter data view.
            var queryOptions = CreateQueryOptions(context, versionToUse, FilterDataRepository.FilterDataView, ServiceDataOptions.ContainsNonEntityResultData);
            // The service is resolved from this context, and its ExchangeObject is returned as is.
            return await GetService(context).GetMyActiveRegistrationFilterDataAsync(queryOptions);
        }
    }
}
