using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Views
{
    /// <summary>
    /// The overview of the isolation indications of the patient.
    /// </summary>
    public interface IIsolationIndicationOverviewView : IView
    {
    }
}
