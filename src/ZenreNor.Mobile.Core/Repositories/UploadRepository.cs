/*
 * Provides the service caller that reports, as a bool, whether pending uploads can be removed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to uploads.
    /// </summary>
    internal sealed class UploadRepository : Repository, IUploadRepository
    {
        /// <inheritdoc />
        IServiceCaller<bool> IUploadRepository.CanRemovePendingUploadsServiceCaller()
        {
            // An explicit interface implementation, so it is callable only through an
            // IUploadRepository reference.
            return Factory.CreateServiceCaller(new CanRemovePendingUploadsServiceCaller());
        }
    }
}
