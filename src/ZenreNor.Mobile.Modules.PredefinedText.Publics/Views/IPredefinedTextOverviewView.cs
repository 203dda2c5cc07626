using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.PredefinedText.Publics.Views
{
    /// <summary>
    /// The overview of the predefined texts from which one is chosen.
    /// </summary>
    public interface IPredefinedTextOverviewView : IView
    {
    }
}
