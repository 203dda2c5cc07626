using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Views
{
    /// <summary>
    /// The patient status: the answer sets of an answer overview template.
    /// </summary>
    public interface IPatientStatusView : IView
    {
    }
}
