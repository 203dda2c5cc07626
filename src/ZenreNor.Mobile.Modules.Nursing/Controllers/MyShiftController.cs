using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.MyShift;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers
{
    internal sealed class MyShiftController : ActionController
    {
        /// <summary>
        /// The action result for showing the shift overview of bed occupations.
        /// </summary>
        [OverviewType(OverviewType.MyShiftBedOccupations), 
         ActionText("Nursing/MyShiftBedOccupationsTitle"),
         ActionImage("{9C2DB80F-A914-4910-8EC1-A4F0AE1AC47A}")]
        public ViewResult GetMyShiftBedOccupationsView()
        {
            return new ViewResult<IMyShiftBedOccupationsView>(() => new MyShiftBedOccupationsViewModel());
        }

        /// <summary>
        /// The action result for showing the annotations in "MyShift".
        /// </summary>
        /// <returns>The action result.</returns>
        public ViewResult GetMyShiftAnnotationView(bool getEditable = false)
        {
            // getEditable defaults to false, so the notes are read-only unless a caller asks
            // otherwise.
            return new ViewResult<IMyShiftAnnotationView>(() => new MyShiftAnnotationViewModel(getEditable));
        }

        /// <summary>
        /// Navigates to <see cref="GetMyShiftAnnotationView" />
        /// </summary>
        [ActionText("Nursing/MyShiftAnnotationTitle"),
         ActionImage("{A30DEB91-6C8A-49B0-AD78-52F9F4A7A89C}")]
        public ShowViewResult<bool> ShowMyShiftAnnotationView(bool getEditable = false)
        {
            // The flag picks the view and the display mode together: editable notes open as a
            // page, read-only notes as an overview.
            return new ShowViewResult<bool>($"{Name}/GetMyShiftAnnotationView", getEditable)
            {
                Mode = getEditable ? ShowViewMode.Page : ShowViewMode.Overview
            };
        }
    }
}
