using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Views
{
    /// <summary>
    /// The billing template groups to choose from.
    /// </summary>
    public interface ITemplateGroupsView : IView
    {
    }
}
