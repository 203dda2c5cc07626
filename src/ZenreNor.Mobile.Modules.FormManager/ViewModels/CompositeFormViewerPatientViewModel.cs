using ZenreNor.Mobile.Core.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.FormManager.ViewModels
{
    /// <summary>
    /// Represents the viewmodel for the CompositeFormViewerPatient view
    /// </summary>
    public class CompositeFormViewerPatientViewModel : CompositeFormViewerViewModel
    {
        private IPatientInfo _patient;

        /// <summary>
        /// Gets or sets the Patient. Setting this property causes the ViewModel to export the Patient to the context
        /// </summary>
        [ExportToContext]
        public IPatientInfo Patient
        {
            get { return _patient; }

            set
            {
                _patient = value;
                RaisePropertyChanged(nameof(Patient));
            }
        }
    
        /// <summary>
        /// The patient is assigned through the property, so the change is raised and, through
        /// ExportToContext, the patient is exported to the context from construction on.
        /// </summary>
        public CompositeFormViewerPatientViewModel(CompositeFormExecuter compositeFormExecuter, IPatientInfo patient) : base(compositeFormExecuter)
        {
            Patient = patient;
        }
    }
}
