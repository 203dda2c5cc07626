/*
 * Shows a patient's diagnoses from a pager supplied by whoever creates the view model, rather than
 * from a caller it builds itself. Retrieval wraps whatever pager DiagnosesServiceCaller holds at
 * that moment. Replacing the property before the next retrieval therefore changes the source.
 */
namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Modules.Dossier.Publics.Models;

    public class PatientDiagnosesOverviewViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private IPatientInfo _patient;
        private IPager<IEnumerable<IDiagnosisObject>> _diagnosesServiceCaller;

        public PatientDiagnosesOverviewViewModel(IPatientInfo patient, IPager<IEnumerable<IDiagnosisObject>> serviceCaller)
        {
            // Both values are assigned through their properties so that bound views receive change
            // notifications.
            DiagnosesServiceCaller = serviceCaller;
            Patient = patient;
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc/>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // No await occurs here; the async modifier only wraps the provider in a completed
            // Task.
            return DataProvider.CreateWithServiceCallerStatus(DiagnosesServiceCaller);
        }

        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value;
                RaisePropertyChanged();
            }
        }

        public IPager<IEnumerable<IDiagnosisObject>> DiagnosesServiceCaller
        {
            get => _diagnosesServiceCaller;
            set
            {
                _diagnosesServiceCaller = value;
                RaisePropertyChanged();
            }
        }

        public IObjectModel SelectedDiagnosis
        {
            get
            {
                return null;
            }

            set
            {
                RaisePropertyChanged();
            }
        }
    }
}
