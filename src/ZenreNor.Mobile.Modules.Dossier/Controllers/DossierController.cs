using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the widgets of a generic dossier that the dossier history shows.
    /// </summary>
    internal sealed class DossierController : ActionController {
        /// <summary>Gets the diagnoses widget of the generic dossier.</summary>
        [ActionText("Dossier/Diagnoses_Title")]
        public ViewResult DossierDiagnosesWidget(HiXObjectReference genericDossierId) {
            return new ViewResult<IDossierDiagnosesWidgetView>(() => new DossierDiagnosesWidgetViewModel(genericDossierId));
        }

        /// <summary>Gets the history (relevant problems) widget of the generic dossier.</summary>
        [ActionText("Dossier/DossierHistory_Title")]
        public ViewResult DossierHistoryWidget(HiXObjectReference genericDossierId) {
            return new ViewResult<IDossierHistoryWidgetView>(() => new DossierHistoryWidgetViewModel(genericDossierId));
        }

        /// <summary>Gets the other history widget of the generic dossier.</summary>
        [ActionText("Dossier/DossierHistory_Title")]
        public ViewResult DossierOtherHistoryWidget(HiXObjectReference genericDossierId) {
            return new ViewResult<IDossierOtherHistoryWidgetView>(() => new DossierOtherHistoryWidgetViewModel(genericDossierId));
        }
    }
}
