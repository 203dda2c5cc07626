/*
 * Detail view model for one radiology procedure of a patient. It keeps the patient and the
 * procedure as bindable properties, and builds a subtitle from the procedure's Date and
 * Examination display values when it is constructed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;

namespace ZenreNor.Mobile.Modules.Radiology.ViewModels
{
    public class PatientRadiologyProcedureViewModel : ObjectViewModel<IRadiologyProcedure>, IPatientRadiologyProcedureViewModelTest
    {
        private IPatientInfo _patient;
        private IRadiologyProcedure _patientRadiologyProcedureObject;
        private string _subTitle;

        public PatientRadiologyProcedureViewModel(IPatientInfo patient, IRadiologyProcedure patientRadiologyProcedureObject) : base(patientRadiologyProcedureObject)
        {
            PatientRadiologyProcedureObject = patientRadiologyProcedureObject;
            Patient = patient;
            // Computed once here. Setting PatientRadiologyProcedureObject later does not rebuild
            // the subtitle.
            SubTitle = ConcatenateObjectModelPrededefinedValues(patientRadiologyProcedureObject as ObjectModel);
        }

        public IPatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                RaisePropertyChanged();
            }
        }

        public IRadiologyProcedure PatientRadiologyProcedureObject
        {
            get { return _patientRadiologyProcedureObject; }
            set
            {
                _patientRadiologyProcedureObject = value;
                RaisePropertyChanged();
            }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                _subTitle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Joins the two display values with a hyphen; for example, values "A" and "B" give "A-B".
        /// The procedure must be an ObjectModel that has Date and Examination fields. Otherwise the
        /// cast yields null and the indexer access throws.
        /// </summary>
        private string ConcatenateObjectModelPrededefinedValues(ObjectModel objectModel)
        {
            return $"{objectModel["Date"].DisplayValue}-{objectModel["Examination"].DisplayValue}";
        }
    }
}
