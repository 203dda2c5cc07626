using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Views
{
    /// <summary>
    /// The physician's workspace with its patients.
    /// </summary>
    public interface IPhysicianWorkspaceView : IView
    {
    }
}
