using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Views
{
    /// <summary>
    /// The selection of an earlier answer set to copy the answers from.
    /// </summary>
    public interface ICopyAnswerSetView : IView
    {
    }
}
