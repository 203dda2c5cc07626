/*
 * Fetches a batch of images from the master data service and converts each returned item into the
 * client's image request result type. The request collection is required at construction, and the
 * call runs at level None.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), nameof(IMasterDataServiceAsync.GetImagesAsync))]
    internal sealed class ImageServiceCallDefinition : HasServiceCallDefinition<IMasterDataServiceAsync, IEnumerable<ImageRequestResult>>
    {
        private readonly HiXImageRequestCollection _hiXImageRequests;

        public ImageServiceCallDefinition(HiXImageRequestCollection hixImageRequests)
        {
            // Rejects a null request collection up front, so the failure shows at construction
            // rather than during the call.
            _hiXImageRequests = hixImageRequests ?? throw new ArgumentNullException(nameof(hixImageRequests));
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override string ResultClassId { get; }

        protected override async Task<IEnumerable<ImageRequestResult>> ExecuteCallAsync(ServiceCallContext context)
        {
            var hixImages = await GetService(context).GetImagesAsync(_hiXImageRequests);
            // Results keep the order in which the service returns them. An empty response yields
            // an empty list, not null.
            ICollection<ImageRequestResult> result = new List<ImageRequestResult>();
            foreach (var hixImage in hixImages)
            {
                result.Add(hixImage.ToImageRequestResult());
            }
            return result;
        }
    }
}
