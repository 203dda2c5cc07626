using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;
using ZenreNor.Mobile.Modules.OR.Publics.Views;
using ZenreNor.Mobile.Modules.OR.ViewModels;

namespace ZenreNor.Mobile.Modules.OR.Controllers
{
    /// <summary>
    /// Same value as ClassIds.OR.
    /// </summary>
    [LogicClassId("OK_OKINFO")]
    public class ORController : ActionController
    {
        /// <summary>
        /// Shows a list of all patients with surgeries
        /// </summary>
        /// <returns>ViewResult containing a list of all patients with surgeries</returns>
        [ActionText("OR/Surgeries_Title")]
        [ActionImage("{95C29B97-C4B6-4774-9AEE-C4A5AB35B6B3}")]
        [OverviewType(OverviewType.OperatingRoom)]
        public ViewResult SelectPatientByMySurgeryScheduleView()
        {
            // The view model is created through a factory, so a new one is made each time the view
            // is built.
            return new ViewResult<ISurgeryScheduleView>(() => new SurgeryScheduleViewModel());
        }

        /// <summary>
        /// Shows a list of all patients with surgeries
        /// </summary>
        /// <returns>Action result</returns>
        public ShowViewResult ShowSelectPatientByMySurgeryScheduleView()
        {
            // The route is the controller name plus the action name, so renaming
            // SelectPatientByMySurgeryScheduleView changes the target automatically through
            // nameof.
            return new ShowViewResult(Name + "/" + nameof(SelectPatientByMySurgeryScheduleView));
        }
    }
}
