using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// The prescription templates.
    /// </summary>
    public interface IPrescriptionTemplatesView : IView
    {
    }
}
