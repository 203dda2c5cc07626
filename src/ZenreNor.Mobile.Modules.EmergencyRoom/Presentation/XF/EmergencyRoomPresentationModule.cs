using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.EmergencyRoom.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Views;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Presentation.XF
{
    /// <summary>
    /// The presentation module used to register the Xamarin Forms views of the EmergencyRoom module with their platform contracts.
    /// </summary>
    public class EmergencyRoomPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Registers the views of this module with the view service.
        /// </summary>
        /// <param name="viewService">The view service to register the views with.</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IRegistrationsOverviewView>(() => new RegistrationsOverviewView());
        }
    }
}
