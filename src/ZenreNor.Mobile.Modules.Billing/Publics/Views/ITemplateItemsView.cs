using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Views
{
    /// <summary>
    /// The items of a billing template group to choose from.
    /// </summary>
    public interface ITemplateItemsView : IView
    {
    }
}
