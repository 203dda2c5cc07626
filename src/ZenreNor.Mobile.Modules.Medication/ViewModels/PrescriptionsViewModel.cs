/*
 * Shows a patient's prescriptions split into three tabs: active, planned, and stopped or
 * completed. InitializeDataAsync resolves each tab's view and view model through ActionLink and
 * stores them in PrescriptionsTabs. Changing SelectedIndex refreshes the selected tab, but only
 * once that tab's view model is initialized. The prescribe command runs template selection and
 * refreshes the current tab when it reports success. On discard, an optional service caller is
 * started so the active prescription count can update.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.MacAllan;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// Model for retrieving all prescriptions for a patient.
    /// </summary>
    public class PrescriptionsViewModel : CollectionViewModel<Models.PrescriptionModel>
    {
        #region Fields

        /// <summary>
        /// Patient passed to every tab and to the prescription controller actions.
        /// </summary>
        private IPatientInfo _patient;
        /// <summary>
        /// Tab pairs in fixed order: index 0 active, 1 planned, 2 stopped or completed.
        /// </summary>
        private List<IViewViewModelPair> _prescriptionTabs;
        private int _selectedIndex;

        #endregion

        #region Properties

        /// <summary>
        /// Patient info model for the patient in the context.
        /// </summary>
        public IPatientInfo Patient
        {
            get { return _patient; }
            private set
            {
                _patient = value;
                RaisePropertyChanged(nameof(Patient));
            }
        }

        /// <summary>
        /// Command for prescribing a new prescription.
        /// </summary>
        public Command PrescribeCommand { get; }

        /// <summary>
        /// List of all prescription categories as Tabs.
        /// </summary>
        public List<IViewViewModelPair> PrescriptionsTabs
        {
            get { return _prescriptionTabs; }
            set
            {
                _prescriptionTabs = value;
                RaisePropertyChanged(nameof(PrescriptionsTabs));
            }
        }

        /// <summary>
        /// Service caller for retrieving the amount of active prescriptions.
        /// </summary>
        public IServiceCaller PrescriptionsCountServiceCaller { get; }

        /// <summary>
        /// Index of the currently selected prescription tab.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // The index is stored before Refresh runs, so Refresh reads the new tab;
                // PrescriptionsTabs must already be filled, or Refresh has no list to index.
                _selectedIndex = value;
                RaisePropertyChanged(nameof(SelectedIndex));
                Refresh();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="patient">patient in context.</param>
        /// <param name="prescriptionsCountServiceCaller">needs to be called when discarding the PrescriptionsViewModel to update the amount of active prescriptions.</param>
        public PrescriptionsViewModel(IPatientInfo patient, IServiceCaller prescriptionsCountServiceCaller)
        {
            Patient = patient;
            // May be null; DiscardAsync checks for this before using it.
            PrescriptionsCountServiceCaller = prescriptionsCountServiceCaller;
            
            // Prescribing goes through template selection; see PrescribePrescriptionTemplateAsync.
            PrescribeCommand = new AsyncCommand(PrescribePrescriptionTemplateAsync);
        }

        #endregion

        #region Functions
            
        /// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
            // The tabs are built in a local list and assigned once, so PrescriptionsTabs raises a
            // single change after all three are resolved.
            List<IViewViewModelPair> prescriptionTabs = new List<IViewViewModelPair>();
            // The three actions are awaited one after another, so the tab order matches the index
            // order used by SelectedIndex.
            prescriptionTabs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(nameof(PrescriptionController).ToControllerPrefix() + "/ActivePrescriptionsRegionView", Patient));
            prescriptionTabs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(nameof(PrescriptionController).ToControllerPrefix() + "/PlannedPrescriptionsRegionView", Patient));
            prescriptionTabs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(nameof(PrescriptionController).ToControllerPrefix() + "/StoppedCompletedPrescriptionsRegionView", Patient));

            PrescriptionsTabs = prescriptionTabs;
		}

        /// <inheritdoc />
        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // To update the amount of active prescriptions
            if (PrescriptionsCountServiceCaller != null)
            {
                // The call is started but not awaited, so the discard goes on without waiting for
                // the count to update.
                PrescriptionsCountServiceCaller.ExecuteAsync();
            }

            return base.DiscardAsync(e);
        }

        /// <summary>
        /// Looks up the tab at SelectedIndex and casts its view model to ViewModel. A tab that has
        /// not been initialized yet is skipped, which avoids refreshing data that has never been
        /// loaded.
        /// </summary>
        private void Refresh()
        {
            ViewModel selectedViewModel = (ViewModel)PrescriptionsTabs[SelectedIndex].ViewModel;
            
            if (!selectedViewModel.IsInitialized)
            {
                return;
            }
            
            // Runs the tab's own refresh command with no parameter.
            selectedViewModel.RefreshCommand.Execute(null);
        }

        private async Task PrescribePrescriptionTemplateAsync(object parameter)
        {
            // The controller action returns true when a template was chosen and a prescription
            // added; the activity indicator covers the whole selection flow.
            if (await ActionLink
                .ExecuteAsync<bool>(ActionController.CreateUri<PrescriptionController>(nameof(PrescriptionController.SelectTemplateAndAddPrescription)))
                .WithActivityIndicatorAsync(this))
            {
                // Only the currently selected tab is refreshed; the other tabs reload on their own
                // later.
                Refresh();
            }
        }

        /// <summary>
        /// Shows a service call error for a fixed time: the flag is set, the code waits
        /// DefaultAlertLength, and a continuation then clears the flag.
        /// </summary>
        private async Task ServiceCallError()
        {
            ErrorDuringServiceCall = true;
            await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith((tsk) => { ErrorDuringServiceCall = false; });
        }

        #endregion
    }
}
