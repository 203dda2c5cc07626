/*
 * Base for medication controllers that gives subclasses the navigation service from the default
 * service locator, and a helper that shows a message as an error toast.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Medication.Controllers.Base
{
    public class MedicationBaseController : ActionController
    {
        #region Fields

        /// <summary>
        /// Looked up again on each access instead of stored, so it returns whatever service the
        /// default locator holds at the time of the call.
        /// </summary>
        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        #endregion
        
        #region Protected methods

        protected void ShowErrorToast(string message)
        {
            ServiceLocator.Default.GetService<INavigationService>()
                .ShowToastAsync(message, toastType: ToastType.Error);
        }

        #endregion
    }
}
