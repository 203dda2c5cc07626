using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page showing the search history of the nursing report.
    /// </summary>
    public interface ISearchHistoryView : IView
    {
    }
}
