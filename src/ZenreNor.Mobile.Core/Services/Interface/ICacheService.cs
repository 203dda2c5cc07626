/*
 * Groups access to the download cache and the upload cache.
 */
using ZenreNor.Mobile.Core.Data.Cache;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface ICacheService
    {
        IDownloadCache Download { get; }
        IUploadCache Upload { get; }
    }
}
