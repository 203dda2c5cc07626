/*
 * Adds to the nutrition object view model a service-error flag that clears itself after three
 * seconds, plus an info toast shortcut.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base
{
    public class NutritionBaseObjectViewModel<T> : ObjectViewModel<T> where T : IObjectModel
    {
        public async void ShowServiceCallErrorToast()
        {
            ErrorDuringServiceCall = true;
            await Task.Delay(3000).ContinueWith(_ => ErrorDuringServiceCall = false);
        }

        public void ShowInfoToast(string message)
        {
            // The toast task is started but not awaited, so this returns before the toast
            // completes.
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message);
        }
    }
}
