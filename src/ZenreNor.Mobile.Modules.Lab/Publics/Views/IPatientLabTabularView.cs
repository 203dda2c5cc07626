using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// The lab results of a patient as a table.
    /// </summary>
    public interface IPatientLabTabularView : IView
    {
    }
}
