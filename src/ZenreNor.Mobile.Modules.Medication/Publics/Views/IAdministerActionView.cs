using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// An administer action of an infusion.
    /// </summary>
    public interface IAdministerActionView : IView
    {
    }
}
