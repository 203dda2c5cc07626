using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// Lets the user pick the cito indication of a lab order.
    /// </summary>
    public interface ICitoIndicationView : IView
    {
    }
}
