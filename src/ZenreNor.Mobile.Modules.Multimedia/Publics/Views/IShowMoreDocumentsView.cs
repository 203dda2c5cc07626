using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The other documents of a group.
    /// </summary>
    public interface IShowMoreDocumentsView : IView
    {
    }
}
