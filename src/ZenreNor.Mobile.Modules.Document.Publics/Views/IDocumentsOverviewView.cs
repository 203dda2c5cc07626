using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Document.Publics.Views
{
    /// <summary>
    /// The overview of the patient's documents.
    /// </summary>
    public interface IDocumentsOverviewView : IView
    {
    }
}
