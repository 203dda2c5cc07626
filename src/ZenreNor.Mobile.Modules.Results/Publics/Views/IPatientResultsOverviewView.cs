using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Results.Publics.Views
{
    /// <summary>
    /// The tabbed overview of all results of a patient.
    /// </summary>
    public interface IPatientResultsOverviewView : IView
    {
    }
}
