using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The view in which an item is picked from a list or entered as free text.
    /// </summary>
    public interface ISelectObjectWithFreeTextView : IView
    {
    }
}
