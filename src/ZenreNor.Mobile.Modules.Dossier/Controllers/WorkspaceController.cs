using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.Workspace;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for <see cref="Models.Workspace.Workspace"/>.
    /// </summary>
    internal sealed class WorkspaceController : ActionController {
        /// <summary>
        /// Gets the <see cref="WorkspaceItemDetailViewModel"/> with the provided <see cref="WorkspacePatient"/>.
        /// </summary>
        /// <param name="workspacePatient">The <see cref="WorkspacePatient"/>.</param>
        /// <returns>A <see cref="WorkspaceItemDetailViewModel"/>.</returns>
        public ViewResult GetWorkspaceItemDetailView(WorkspacePatient workspacePatient) {
            // The view model is created lazily by the factory, capturing this patient, only when
            // the view is built.
            return new ViewResult<IWorkspaceItemDetailView>(() => new WorkspaceItemDetailViewModel(workspacePatient));
        }
    }
}
