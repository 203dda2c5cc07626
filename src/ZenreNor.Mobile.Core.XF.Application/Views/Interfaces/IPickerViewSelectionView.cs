using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Application.Views.Interfaces
{
    /// <summary>
    /// The view in which items of a picker view are selected.
    /// </summary>
    public interface IPickerViewSelectionView : IView
    {
    }
}
