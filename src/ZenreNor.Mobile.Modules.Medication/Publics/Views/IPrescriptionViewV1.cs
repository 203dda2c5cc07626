using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A prescription (version 1).
    /// </summary>
    public interface IPrescriptionViewV1 : IView
    {
    }
}
