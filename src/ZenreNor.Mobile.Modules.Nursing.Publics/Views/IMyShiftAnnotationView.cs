using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Views
{
    /// <summary>
    /// The page on which the annotation of a patient in my shift is shown or edited.
    /// </summary>
    public interface IMyShiftAnnotationView : IView
    {
    }
}
