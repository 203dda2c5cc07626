using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Views
{
    /// <summary>
    /// The radiology procedures or functional examinations of the patient.
    /// </summary>
    public interface IPatientFunctionProceduresView : IView
    {
    }
}
