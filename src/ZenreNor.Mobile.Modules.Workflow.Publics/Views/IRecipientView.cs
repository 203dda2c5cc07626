using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view where the recipient of an activity is chosen.
    /// </summary>
    public interface IRecipientView : IView
    {
    }
}
