using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Confirming a prescription (version 1).
    /// </summary>
    public interface IPrescriptionConfirmViewV1 : IView
    {
    }
}
