using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.DossierHistory;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the patient's dossier history.
    /// </summary>
    internal sealed class DossierHistoryController : ActionController {
        /// <summary>
        /// Gets the dossier history view of the patient page.
        /// </summary>
        [ActionText("Dossier/DossierHistory_Title")]
        public ViewResult GetDossierHistoryView() {
            return new ViewResult<IDossierHistoryView>(() => new DossierHistoryViewModel());
        }
    }
}
