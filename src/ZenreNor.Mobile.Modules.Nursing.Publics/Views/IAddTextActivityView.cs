using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which a text activity can be added or a selected activity plan item can be edited.
    /// </summary>
    public interface IAddTextActivityView : IView
    {
    }
}
