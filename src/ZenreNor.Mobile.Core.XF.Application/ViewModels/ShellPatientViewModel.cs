/*
 * Shell view model for patient sections, personalized per specialism, whose More target opens the
 * patient More view. While it lives, the view manager allows minimized pages. This is switched off
 * again when the user logs off or the view model is disposed. CanDiscardMinimalizedPagesAsync asks
 * the user before any open minimized pages are dropped.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    class ShellPatientViewModel : ShellViewModel
    {
        public ShellPatientViewModel(Task<IReadOnlyList<IShellAction>> availableActionsTask, int maxTabs) : base(availableActionsTask, maxTabs)
        {
            MessagingService.Subscribe<UserLoggedOffMessage>(this, UserLoggedOff);
            // Turned on right after subscribing to logoff; Cleanup turns it off again.
            ViewManager.IsMinimalizedPagesAllowed = true;
        }

        protected override string ViewId { get; }
        protected override PersonalizationType PersonalizationType => PersonalizationType.Specialism;

        IViewManager ViewManager => ServiceLocator.Default.GetService<IViewManager>();

        protected override IShellAction GetMoreTargetShellAction(IShellSection shellSection)
        {
            var shellLink = "App/ShellPatientMoreView";
            // The link parameters are set to this section, so the patient More view receives it.
            return new ShellAction(a => a.SetLinkParameters(shellSection), shellLink);
        }

        /// <summary>
        /// Returnt een awaitable die aangeeft, of er niet-afgebroken views minimaal zijn.
        /// </summary>
        /// <returns></returns>
        public Task<bool> CanDiscardMinimalizedPagesAsync()
        {
            // With no minimized pages the answer is true without a prompt; otherwise the user's
            // choice in the discard/cancel alert is returned.
            if (ViewManager.GetMinimalizedPages().Count > 0)
            {
                return NavigationService.DisplayAlertAsync(ResourceService.GetResource("CoreApplication", "ScreensOpen"),
                    ResourceService.GetResource("CoreApplication", "ScreensOpenMessage"),
                    ResourceService.GetResource("CoreApplication", "DiscardChanges"),
                    ResourceService.GetResource("CoreApplication", "Cancel"));
            }
            return Task.FromResult(true);
        }

        void UserLoggedOff(object arg1, UserLoggedOffMessage message)
        {
            // Logoff runs the same cleanup as Dispose, so minimized pages are no longer allowed
            // once the user is gone.
            Cleanup();
        }

        void Cleanup()
        {
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
            ViewManager.IsMinimalizedPagesAllowed = false;
        }

        protected override void Dispose()
        {
            base.Dispose();
            Cleanup();
        }
    }
}
