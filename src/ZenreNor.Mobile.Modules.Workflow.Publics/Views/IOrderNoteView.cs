using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Views
{
    /// <summary>
    /// The view of an order note.
    /// </summary>
    public interface IOrderNoteView : IView
    {
    }
}
