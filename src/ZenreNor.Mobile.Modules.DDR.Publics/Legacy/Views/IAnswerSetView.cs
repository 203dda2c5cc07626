using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Views
{
    /// <summary>
    /// The questionnaire screen to fill in (and post) an answer set.
    /// </summary>
    public interface IAnswerSetView : IView
    {
    }
}
