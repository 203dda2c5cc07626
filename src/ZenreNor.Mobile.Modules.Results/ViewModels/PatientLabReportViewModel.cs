using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Results.Publics.Models;

namespace ZenreNor.Mobile.Modules.Results.ViewModels
{
    /// <summary>
    /// Patient lab report view model
    /// </summary>
    public class PatientLabReportViewModel : ObjectViewModel<IResult>
    {
        private IPatientInfo _patient;
        /// <summary>
        /// Chosen by the caller per result type, such as "MicrobiologyImageSource" or
        /// "PathologyImageSource".
        /// </summary>
        private string _iconKey;
        private IResult _patientLabReport;

        /// <summary>
        /// Initializes a new instance of PatientLabReportViewModel
        /// </summary>
        /// <param name="patient">The patient</param>
        /// <param name="patientLabReport">The patient lab report</param>
        /// <param name="iconKey">The icon for the type of result report</param>
        public PatientLabReportViewModel(IPatientInfo patient, IResult patientLabReport, string iconKey)
            : base(patientLabReport)
        {
            // The base receives the same report, so PatientLabReport and the wrapped object start
            // out identical; setting the property later does not pass the new value to the base.
            PatientLabReport = patientLabReport;
            Patient = patient;
            // Each assignment goes through its setter, so a change notification is raised for all
            // three properties during construction.
            IconKey = iconKey;
        }

        /// <summary>
        /// The current patient
        /// </summary>
        public IPatientInfo Patient
        {
            get => _patient;
            set
            {
                _patient = value; RaisePropertyChanged(nameof(Patient));
            }
        }

        /// <summary>
        /// Bind-able icon key
        /// </summary>
        public string IconKey
        {
            get => _iconKey;
            set
            {
                _iconKey = value; RaisePropertyChanged(nameof(IconKey));
            }
        }

        /// <summary>
        /// The patient lab report
        /// </summary>
        public IResult PatientLabReport
        {
            get => _patientLabReport;
            set
            {
                _patientLabReport = value; RaisePropertyChanged(nameof(PatientLabReport));
            }
        }
    }
}
