/*
 * Adds two helpers to the nutrition module's generic collection view model: a service-error flag
 * that clears itself after three seconds, and a call that runs an action link and then reloads the
 * collection.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base
{
    public class NutritionBaseCollectionViewModel<T> : CollectionViewModel<T>
    {
        public NutritionBaseCollectionViewModel() : base()
        {
        }

        public NutritionBaseCollectionViewModel(DataProvider dataProvider) : base(dataProvider)
        {
        }

        public async void ShowServiceCallErrorToast()
        {
            ErrorDuringServiceCall = true;
            // The method returns to its caller at the first await, and a continuation resets the
            // flag once the three-second delay ends.
            await Task.Delay(3000).ContinueWith(_ => ErrorDuringServiceCall = false);
        }

        public async Task ExecuteActionLinkWithRefresh(string uri, params object[] parameters)
        {
            ActionLink link = ActionLinkFactory.Create(uri, parameters);
            await link.PrepareAsync();
            // If the link refuses to run, a toast naming the URI is shown and the collection is
            // not reloaded.
            if (!await link.CanExecuteAsync())
            {
                await ServiceLocator.Default.GetService<INavigationService>()
                    .ShowToastAsync("Action could not be executed: " + uri);
                return;
            }

            await link.ExecuteAsync();
            // The reload runs only after a successful execute, and the activity indicator shows on
            // this view model while it runs.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }
    }
}
