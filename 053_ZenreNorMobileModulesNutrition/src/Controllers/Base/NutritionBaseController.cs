using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers.Base
{
    /// <summary>
    /// Shared base for nutrition controllers, giving them toast and alert helpers.
    /// </summary>
    public class NutritionBaseController : ActionController
    {
        protected void ShowErrorToast(string message)
        {
            // Fire-and-forget: the returned task is not awaited, so the caller continues at once;
            // the toast stays for 4000 ms.
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message, true, 4000, ToastType.Error);
        }

        protected void ShowInfoToast(string message)
        {
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message, true, 4000, ToastType.Info);
        }

        protected void DisplayAlert(string title, string message)
        {
            // Also not awaited; null buttons leave their choice to the navigation service.
            ServiceLocator.Default.GetService<INavigationService>().DisplayAlertAsync(title, message, null, null);
        }
    }
}
