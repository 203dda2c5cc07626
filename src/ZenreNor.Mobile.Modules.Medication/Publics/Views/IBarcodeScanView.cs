using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Scanning a barcode in the medication module.
    /// </summary>
    public interface IBarcodeScanView : IView
    {
    }
}
