using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.Workspace;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Dossier.Controllers {
    /// <summary>
    /// Action controller for the physician workspace.
    /// </summary>
    internal sealed class PhysicianWorkspaceController : ActionController {
        /// <summary>
        /// Gets the physician workspace view of the workspace definition.
        /// </summary>
        /// <param name="workspaceDefinition">The workspace definition whose patients are shown.</param>
        [ActionText("Dossier/PhysicianWorkspace_Title")]
        public ViewResult PhysicianWorkspace(HiXObjectReference workspaceDefinition) {
            return new ViewResult<IPhysicianWorkspaceView>(() => new PhysicianWorkspaceViewModel(workspaceDefinition));
        }
    }
}
