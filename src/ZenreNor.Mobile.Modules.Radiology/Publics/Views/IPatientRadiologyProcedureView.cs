using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Views
{
    /// <summary>
    /// A radiology procedure of the patient.
    /// </summary>
    public interface IPatientRadiologyProcedureView : IView
    {
    }
}
