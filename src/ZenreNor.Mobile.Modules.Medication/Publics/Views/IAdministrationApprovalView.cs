using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The approval of an administration.
    /// </summary>
    public interface IAdministrationApprovalView : IView
    {
    }
}
