using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers.Base
{
    /// <summary>
    /// Shared base for nutrition controllers, giving them toast and alert helpers.
    /// </summary>
    public class NutritionBaseController : ActionController
    {
        /// <summary>
        /// The view of type <typeparamref name="TView"/> from the view service, paired with the view model the factory builds.
        /// </summary>
        protected ViewResult View<TView>(Func<ViewModel> createViewModel) where TView : class, IView
        {
            return new ViewResult<TView>(createViewModel);
        }

        /// <summary>
        /// Shows the view of the action at <paramref name="uri"/> and returns what the user chose there.
        /// </summary>
        protected ShowViewResult<TResult> ShowView<TResult>(string uri, params object[] args)
        {
            return new ShowViewResult<TResult>(uri, args);
        }

        /// <summary>
        /// Shows the view of the action at <paramref name="uri"/>, with no result.
        /// </summary>
        protected ShowViewResult ShowView(string uri, params object[] args)
        {
            return new ShowViewResult(uri, args);
        }

        protected void ShowErrorToast(string message)
        {
            // Fire-and-forget: the returned task is not awaited, so the caller continues at once;
            // the toast stays for 4000 ms.
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message, true, ToastDuration.Short, ToastType.Error);
        }

        protected void ShowInfoToast(string message)
        {
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message, true, ToastDuration.Short, ToastType.Info);
        }

        protected void DisplayAlert(string title, string message)
        {
            // Also not awaited; null buttons leave their choice to the navigation service.
            ServiceLocator.Default.GetService<INavigationService>().DisplayAlertAsync(title, message, null, null);
        }
    }
}
