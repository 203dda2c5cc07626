using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The details of the workspace items of one workspace patient.
    /// </summary>
    public interface IWorkspaceItemDetailView : IView
    {
    }
}
