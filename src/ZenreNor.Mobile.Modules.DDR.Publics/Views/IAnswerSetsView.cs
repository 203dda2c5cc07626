using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Views
{
    /// <summary>
    /// The list of answer sets.
    /// </summary>
    public interface IAnswerSetsView : IView
    {
    }
}
