using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The view scanning the barcode of a patient.
    /// </summary>
    public interface IPatientScannerView : IView
    {
    }
}
