using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Views
{
    /// <summary>
    /// The cumulative results of one lab test of a patient.
    /// </summary>
    public interface IPatientCumulativeView : IView
    {
    }
}
