using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// An administer action of an infusion (version 1).
    /// </summary>
    public interface IAdministerActionViewV1 : IView
    {
    }
}
