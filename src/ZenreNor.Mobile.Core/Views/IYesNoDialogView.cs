using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Views
{
    /// <summary>
    /// The dialog view asking the user a yes or no question.
    /// </summary>
    public interface IYesNoDialogView : IView
    {
    }
}
