/*
 * Exposes the emergency room registrations overview, marked as the primary overview. One method
 * pairs the overview view interface with a factory that creates a new view model each time it
 * runs, and the other navigates to that view.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Views;
using ZenreNor.Mobile.Modules.EmergencyRoom.ViewModels;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Controllers
{
    internal sealed class EmergencyRoomController : ActionController
    {
        [OverviewType(OverviewType.Primary)]
        [ActionText("Application/EmergencyRoom_Title")]
        [ActionImage("{207DEB33-8D9A-4B12-892F-C15336F436E6}")]
        public ViewResult GetRegistrationsOverviewView()
        {
            return new ViewResult<IRegistrationsOverviewView>(() => new RegistrationsOverviewViewModel());
        }

        public ShowViewResult ShowRegistrationsOverviewView()
        {
            // The route is this controller's Name plus the method name, so renaming
            // GetRegistrationsOverviewView changes the route with it.
            return new ShowViewResult($"{Name}/{nameof(GetRegistrationsOverviewView)}");
        }
    }
}
