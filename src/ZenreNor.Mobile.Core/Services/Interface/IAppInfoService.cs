using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Only checks whether the URI can be opened; opening it is not part of this contract.
    /// </summary>
    internal interface IAppInfoService
    {
        /// <summary>
        /// Determines if a URL can be opened.
        /// </summary>
        /// <param name="uri">The URI it verifies.</param>
        /// <returns></returns>
        Task<bool> CanOpenUriAsync(Uri uri);
    }
}
