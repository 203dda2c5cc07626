using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The code of the second approver of an administration.
    /// </summary>
    public interface IAdministrationDoubleApprovalCodeView : IView
    {
    }
}
