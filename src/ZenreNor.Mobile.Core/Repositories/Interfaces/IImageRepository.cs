/*
 * Internal repository that turns a collection of image requests into a service caller returning
 * the image request results; the context argument may be omitted, and null is then passed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    internal interface IImageRepository : IRepository
    {
        IServiceCaller<IEnumerable<ImageRequestResult>> GetImageServiceCallDefinition(HiXImageRequestCollection hixImageRequests, IHasContext context = null);
    }
}
