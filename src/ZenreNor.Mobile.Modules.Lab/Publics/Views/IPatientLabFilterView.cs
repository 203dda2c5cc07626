using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// The filter of the lab overview.
    /// </summary>
    public interface IPatientLabFilterView : IView
    {
    }
}
