/*
 * Asks the operating-room service for the hospital locations offered in the surgery schedule
 * filter. The call uses a fixed data template and view, and returns the full objects.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), nameof(IOperationRoomServiceAsync.GetHospitalLocationsForOperationRoomFilterAsync))]
    [RequiresHasDataTemplate("HospitalLocationTemplate")]
    internal sealed class GetHospitalLocationsForOperationRoomFilter : HasCollectionServiceCallDefinition<IOperationRoomServiceAsync> {
        /// <summary>
        /// Must stay equal to the string in the RequiresHasDataTemplate attribute above, which
        /// declares the template this call depends on.
        /// </summary>
        private const string DataTemplate = "HospitalLocationTemplate";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Institution;
        
        protected override string ResultClassId { get; } = "CSZISLIB_LOCCODE";
        
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // FullObjects asks for whole location objects rather than ids alone, so the filter can
            // show them without further lookups.
            var queryOptions = CreateQueryOptions(context, DataTemplate, ORConstants.Views.HospitalLocationForSurgeryScheduleFilterView, ServiceDataOptions.FullObjects);
            return await GetService(context).GetHospitalLocationsForOperationRoomFilterAsync(queryOptions);
        }
    }
}
