using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Patient.Publics.ViewModels
{
    /// <summary>
    /// ViewModel which can be used for pages that offers a few functionalities
    /// around patients. One of its functionalities is:
    /// -  <see cref="PatientSelectionViewModel.SelectedPatientCommand"/>, can be used for directly navigating to the selected patient
    /// Note: When using this ViewModel, resolve this interface in your own code and assign the available commands your view. As follows:
    /// PatientSelectionViewModel patientSelectionViewModel = (PatientSelectionViewModel)this.BindingContext;
    /// YourView.BindingContext = patientSelectionViewModel;
    /// </summary>
    public abstract class PatientSelectionViewModel : CollectionViewModel<IPatientInfo>
    {
        /// <summary>
        /// Reference to the application service, for easy navigation towards patients.
        /// </summary>
        protected IApplicationService ApplicationService { get => ServiceLocator.Default.GetService<IApplicationService>(); }

        /// <summary>
        /// Command for navigating to the currently selected patient.
        /// </summary>
        [Obsolete]
        public ICommand SelectedPatientCommand { get; }

        /// <summary>
        /// Constructor which sets up the commands, no parameters are required.
        /// </summary>
        protected PatientSelectionViewModel()
        {
            // Each selection change navigates straight to the chosen patient; the selected item is
            // cast to IPatientInfo, so a selection of any other type throws an invalid cast.
            SelectionCommand = new AsyncCommand(SelectionChangedAsync);
            SelectedPatientCommand = new AsyncCommand(async selectedPatient =>
            {
                // Goes through the virtual NavigateToPatient, so a subclass override changes this
                // command and the selection command alike.
                await NavigateToPatient((IPatientInfo)selectedPatient);
            });
        }

        /// <summary>
        /// Called when a new patient is selected within a page based om this ViewModel.
        /// </summary>
        /// <param name="currentSelection">IPatientInfo of the currently selected patient.</param>
        /// <returns>Task which can be waited for.</returns>
        private Task SelectionChangedAsync(object currentSelection)
        {
            // A cleared selection arrives as null and is passed on to the application service
            // unchanged.
            return NavigateToPatient((IPatientInfo)currentSelection);
        }

        /// <summary>
        /// Called when a patient needs to be navigated towards, by default this will navigate towards the overview page of the patient. 
        /// </summary>
        /// <param name="patient">The patient to whom to navigate.</param>
        /// <returns>Task which can be waited for.</returns>
        protected virtual Task NavigateToPatient(IPatientInfo patient)
        {
            // The authorized page request runs under this view model's activity indicator, so the
            // busy state covers the whole wait for the overview page.
            return ApplicationService
                .ShowAuthorizedPageAsync(patient)
                .WithActivityIndicatorAsync(this);
        }
    }
}
