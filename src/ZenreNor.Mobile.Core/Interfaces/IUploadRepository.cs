using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Interfaces
{
    /// <summary>
    /// Provides service callers that are part of the upload service
    /// </summary>
    public interface IUploadRepository : IRepository
    {
        /// <summary>
        /// Gets whether user has the required role for removing pending uploads for another user
        /// </summary>
        /// <returns>
        /// An <see cref="IServiceCaller"/>
        /// </returns>
        IServiceCaller<bool> CanRemovePendingUploadsServiceCaller();
    }
}
