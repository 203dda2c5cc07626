using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Balance.Publics.Views;
using ZenreNor.Mobile.Modules.Balance.ViewModels;

namespace ZenreNor.Mobile.Modules.Balance.Controllers
{
    /// <summary>
    /// Controller for the fluid balance of a patient.
    /// </summary>
    [LogicClassId("METINGEN_FLDBALNC")]
    internal class FluidBalanceController : ActionController
    {
        /// <summary>
        /// The view with the fluid balance of the patient.
        /// </summary>
        [ActionText("Application/FluidBalance_Title")]
        [ActionImage("{541EA0A9-CB13-4C3D-9608-9F355DF0E75B}")]
        public ViewResult FluidBalanceView(IPatientInfo patient)
        {
            return new ViewResult<IFluidBalanceView>(() => new FluidBalanceViewModel(patient));
        }
    }
}
