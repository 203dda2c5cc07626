using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The approval of an administer action of an infusion.
    /// </summary>
    public interface IAdministerActionApprovalView : IView
    {
    }
}
