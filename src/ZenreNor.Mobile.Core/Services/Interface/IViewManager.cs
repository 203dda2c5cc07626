/*
 * Internal view-tracking contract: views report appearing and disappearing, active views and view
 * models can be read, pages are minimized into a read-only observable collection and maximized
 * from it, and TryReactivateActiveView reports through a bool.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IViewManager
    {
        bool IsMinimalizedPagesAllowed { get; set; }

        IEnumerable<IView> GetActiveViews();

        IEnumerable<IViewModel> GetActiveViewModels();

        ReadOnlyObservableCollection<IMinimalizedPage> GetMinimalizedPages();

        void NotifyViewAppearing(IView view);

        void NotifyViewDisappearing(IView view);

        bool TryReactivateActiveView(IActionExecutingContext context);

        Task MinimizePageAsync();

        Task MaximizePageAsync(IMinimalizedPage minimalizedPage);
    }
}
