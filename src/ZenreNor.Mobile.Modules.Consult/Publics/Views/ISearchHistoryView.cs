using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Views
{
    /// <summary>
    /// Searches the consult report with earlier search terms.
    /// </summary>
    public interface ISearchHistoryView : IView
    {
    }
}
