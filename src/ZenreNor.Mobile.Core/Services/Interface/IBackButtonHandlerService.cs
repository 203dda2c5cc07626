/*
 * Has an Initialize method and an asynchronous back-button handler that is told whether the
 * current page is the root.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IBackButtonHandlerService
    {
        Task HandleBackButtonAsync(bool isCurrentPageRoot);

        void Initialize();
    }
}
