using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Results.Publics.Views
{
    /// <summary>
    /// The list of one kind of results (microbiology or pathology) of a patient.
    /// </summary>
    public interface IPatientResultOverviewView : IView
    {
    }
}
