using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Scanning a barcode in the medication module (version 1).
    /// </summary>
    public interface IBarcodeScanViewV1 : IView
    {
    }
}
