using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// What tests read of the view model of a patient's radiology procedure.
    /// </summary>
    public interface IPatientRadiologyProcedureViewModelTest
    {
        /// <summary>
        /// The patient.
        /// </summary>
        IPatientInfo Patient { get; }

        /// <summary>
        /// The radiology procedure.
        /// </summary>
        IRadiologyProcedure PatientRadiologyProcedureObject { get; }

        /// <summary>
        /// The sub title: the date and the examination of the procedure.
        /// </summary>
        string SubTitle { get; }
    }
}
