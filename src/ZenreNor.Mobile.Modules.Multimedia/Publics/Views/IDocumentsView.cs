using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Views
{
    /// <summary>
    /// The multimedia documents of the patient.
    /// </summary>
    public interface IDocumentsView : IView
    {
    }
}
