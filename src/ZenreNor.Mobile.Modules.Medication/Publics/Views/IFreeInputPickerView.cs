using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Views
{
    /// <summary>
    /// A picker in which text can also be typed freely.
    /// </summary>
    public interface IFreeInputPickerView : IView
    {
    }
}
