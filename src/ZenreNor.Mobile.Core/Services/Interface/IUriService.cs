/*
 * Opens a Uri and asynchronously checks whether a Uri can be opened.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IUriService
    {
        void OpenUri(Uri uri);

        Task<bool> CanOpenUriAsync(Uri uri);
    }
}
