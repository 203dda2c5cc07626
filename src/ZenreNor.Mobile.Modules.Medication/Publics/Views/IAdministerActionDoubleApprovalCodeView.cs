using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The code of the second approver of an administer action.
    /// </summary>
    public interface IAdministerActionDoubleApprovalCodeView : IView
    {
    }
}
