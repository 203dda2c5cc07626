using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Views
{
    /// <summary>
    /// The result (the given answers) of an answer set.
    /// </summary>
    public interface IAnswerSetResultView : IView
    {
    }
}
