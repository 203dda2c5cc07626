using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// Changing the dosage of an administration.
    /// </summary>
    public interface IEditAdministrationDosageView : IView
    {
    }
}
