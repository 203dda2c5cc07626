using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ICommand = System.Windows.Input.ICommand;

namespace ZenreNor.Mobile.Modules.Patient.ViewModels
{
    /// <summary>
    ///     The viewmodel for the page title for the current selected patient.
    /// </summary>
    public class PatientNavigationPageTitleViewModel : NavigationViewModel
    {
        /// <summary>
        ///     The patient.
        /// </summary>
        private IPatientInfo _patient;

        /// <summary>
        ///     The service caller to determine the patient information.
        /// </summary>
        private IServiceCaller _patientInfoServiceCaller;

        /// <summary>
        ///     Holds the command to navigate to the patient info view.
        /// </summary>
        private ICommand _titleViewCommand;

        /// <summary>
        ///     Holds and indication if patient data is currently being retrieved.
        /// </summary>
        private bool _isRetrievingPatientData;

        /// <summary>
        ///     Create a new instance of <see cref="PatientNavigationPageTitleViewModel" />.
        /// </summary>
        /// <param name="patient">
        ///     The patient.
        /// </param>
        /// <param name="patientInfoServiceCaller">
        ///     The service caller to determine the patient information.
        /// </param>
        /// <param name="patientDetailViewGenerator">
        ///    The action specifing the construction for the view and viewmodel to show.
        /// </param>
        public PatientNavigationPageTitleViewModel(IPatientInfo patient, IServiceCaller patientInfoServiceCaller, Func<IViewViewModelPair> patientDetailViewGenerator)
        {
            // The properties are set before the command so the command never sees an unset
            // generator or caller.
            Patient = patient;
            PatientInfoServiceCaller = patientInfoServiceCaller;
            PatientDetailViewGenerator = patientDetailViewGenerator;
            TitleViewCommand = new AsyncCommand(obj => NavigateToPatientInfoView());
        }

        /// <summary>
        ///     The patient.
        /// </summary>
        public IPatientInfo Patient
        {
            get { return _patient; }
            private set
            {
                _patient = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     The service caller to determine the patient information.
        /// </summary>
        public IServiceCaller PatientInfoServiceCaller
        {
            get { return _patientInfoServiceCaller; }
            private set
            {
                _patientInfoServiceCaller = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     The action specifing the construction for the view and viewmodel to show.
        /// </summary>
        private Func<IViewViewModelPair> PatientDetailViewGenerator { get; set; }

        /// <summary>
        ///     The command to navigate to the patientdetailview.
        /// </summary>
        public ICommand TitleViewCommand
        {
            get { return _titleViewCommand; }
            private set
            {
                _titleViewCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Indication if patient data is currently being retrieved.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         If the retrieval status is <see cref="DataRetrievalStatus.Retrieved" /> then no further data needs to be
        ///         retrieved.
        ///     </para>
        /// </remarks>
        public bool IsRetrievingPatientData
        {
            get { return _isRetrievingPatientData; }
            private set
            {
                _isRetrievingPatientData = value;
                RaisePropertyChanged();
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The null-conditional checks make a missing caller fall into the else branch, so no
            // retrieval indicator is shown and no handler is attached.
            if (PatientInfoServiceCaller?.RetrievalStatus == DataRetrievalStatus.NotRetrieved ||
                PatientInfoServiceCaller?.RetrievalStatus == DataRetrievalStatus.InsufficientData)
            {
                // Patient data needs to be retrieved, raise indication for retrieving of patient data.
                IsRetrievingPatientData = true;
                // The handler is attached only while data is outstanding and detaches itself on
                // the first completion, so each initialization adds at most one subscription per
                // pending retrieval.
                PatientInfoServiceCaller.ServiceCallFinished += OnServiceCallFinished;
            }
            else
            {
                // No need to retrieve patient data.
                IsRetrievingPatientData = false;
            }
            // A list's row (an admission, appointment, registration) names the patient only by its number:
            // the patient is read by that number, so every way into a patient shows its name and number
            // (the title binds the patient's fields and id). The retrieval indicator is cleared later by the
            // event, not awaited here.
            var patient = (await RepositoryService.GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(Patient.PatientNumber).ExecuteAsync()).Result?.FirstOrDefault();
            if (patient != null) Patient = patient;
        }

        /// <summary>
        ///     Handles the ServiceCallFinished event of the PatientInfoServiceCaller control.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="serviceCallFinishedEventArgs">
        ///     The <see cref="ServiceCallFinishedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnServiceCallFinished(object sender, ServiceCallFinishedEventArgs serviceCallFinishedEventArgs)
        {
            // Unsubscribing first keeps a repeated event or a later initialization from firing
            // this handler more than once.
            PatientInfoServiceCaller.ServiceCallFinished -= OnServiceCallFinished;
            // Assume that the call has resulted in a retrieval done status.
            IsRetrievingPatientData = false;
        }

        /// <summary>
        /// Navigates to the patient info view.
        /// </summary>
        private Task NavigateToPatientInfoView()
        {
            // Check if the current view is not the (or a child of the) patient info view.
            if (PatientDetailViewGenerator != null && !(NavigationService.CurrentView is IPatientInfoView) &&
                !(NavigationService.CurrentView is IPatientDetailContactView))
            {
                // The second argument true is passed to the navigation service along with a
                // freshly generated view pair, so each tap builds a new view and view model.
                return NavigationService.NavigateToAsync(PatientDetailViewGenerator(), true);
            }
            // Tapping the title while already on the patient info or contact view does nothing,
            // avoiding stacking the same view again.
            return Task.CompletedTask;
        }
    }
}
