using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Scanning the medicine of an administration.
    /// </summary>
    public interface IAdministrationScanView : IView
    {
    }
}
