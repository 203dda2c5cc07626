using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Views
{
    /// <summary>
    /// Edits or deletes an act.
    /// </summary>
    public interface IActEditView : IView
    {
    }
}
