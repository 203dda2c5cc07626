using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A medication function the server does not support.
    /// </summary>
    public interface INotSupportedView : IView
    {
    }
}
