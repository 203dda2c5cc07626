using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// This class is the ViewModel for the Medication Prescription overview and it has it's own actions
    /// </summary>
    internal class PrescriptionViewModel : PrescriptionBaseViewModel
    {
        #region Fields

        private bool _hasNewData;
        
        #endregion

        #region Properties

        /// <summary>
        /// This command initializes the prescription stop view.
        /// </summary>
        public AsyncCommand StopPrescriptionCommand { get; }
        
        /// <summary>
        /// This command deletes the prescription.
        /// </summary>
        public AsyncCommand DeletePrescriptionCommand { get; }
        
        /// <summary>
        /// This field is if new data is added to the model (default value : false)
        /// </summary>
        private bool HasNewData 
        { 
            get => _hasNewData;
            set 
            {
                // OR-assignment keeps the flag true once it is set. A later false, such as a stop
                // view that reports no change, cannot undo an earlier change.
                _hasNewData |= value;
                RaisePropertyChanged(nameof(HasNewData));
            }
        }

        /// <summary>
        /// This command pauses or unpauses the current prescription.
        /// </summary>
        public AsyncCommand PausePrescriptionCommand { get; }
        
        /// <summary>
        /// The label of the command that pauses or unpauses the current prescription.
        /// </summary>
        public string PausePrescriptionCommandText => CurrentObject.Paused ? Strings.PauseCommand_Label_Start : Strings.PauseCommand_Label_Pause;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs this instance
        /// </summary>
        /// <param name="patient">The patient associated with the prescription.</param>
        /// <param name="prescription">The prescription that is being shown.</param>
        public PrescriptionViewModel(IPatientInfo patient, Models.PrescriptionModel prescription) : base(patient, prescription)
        {
            // Each command is enabled only when the server lists an exchange command of that name
            // as enabled. A missing entry counts as disabled.
            StopPrescriptionCommand = new AsyncCommand(async (parameter) => await GoToStopView(parameter).WithActivityIndicatorAsync(this), obj=>CanExecuteCommand("commands.prescription.stop"));
            DeletePrescriptionCommand = new AsyncCommand(async (parameter) => await DeletePrescription(parameter).WithActivityIndicatorAsync(this), obj => CanExecuteCommand("commands.prescription.delete"));
            PausePrescriptionCommand = new AsyncCommand(async (parameter) => await PausePrescription(parameter).WithActivityIndicatorAsync(this), obj => CanExecuteCommand("commands.prescription.pause"));
        }
        #endregion

        #region Methods

        private bool CanExecuteCommand(string commandName)
        {
            return CurrentObject.DataSource.ExchangeCommands.ValueOrDefault(commandName)?.IsEnabled ?? false;
        }

        private async Task GoToStopView(object args)
        {
            // The stop operation's presence on the connected service is checked before navigating.
            if (!await PrescriptionRepository.Instance.StopPrescriptionExistAsync())
            {

                // The service will throw an assertion if this function was triggered, as a safety measure we will pop up a message to the user that the shown action is not supported.
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Title)), ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Text)));
            }
            else
            {
                var navArg = await ActionLink.ExecuteAsync<bool>(nameof(PrescriptionController).ToControllerPrefix() + "/ShowPatientMedicationStop", Patient, CurrentObject);

                // The stop view's result feeds HasNewData, which is returned on close so the
                // caller knows whether to reload.
                HasNewData = navArg;

                await CommitAndCloseAsync();
            }
        }

        private async Task DeletePrescription(object args)
        {
            // Nothing is deleted unless the user confirms with Yes.
            if (!await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", nameof(Strings.DeletePrescription_Title)), ResourceService.GetResource("Medication", nameof(Strings.DeletePrescription_Message)), ResourceService.GetResource("Commands", "YesCommand"), ResourceService.GetResource("Commands", "NoCommand")))
            {
                return;
            }

            // The cast expects the delete call to yield a bool. False sets the error state and
            // keeps the view open.
            var result = (bool)await PrescriptionRepository.Instance.DeletePrescription(CurrentObject.ObjectId).ExecuteAsync();
            if (result)
            {
                HasNewData = true;
                await CommitAndCloseAsync();
            }
            else
            {
                ErrorDuringServiceCall = true;
            }
        }

        private async Task PausePrescription(object args)
        {
            if (!await PrescriptionRepository.Instance.TogglePausePrescriptionExistsAsync())
            {
                // The service will throw an assertion if this function was triggered, as a safety measure we will pop up a message to the user that the shown action is not supported.
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Title)), ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Text)));
            }
            else
            {
                // A single-item collection holds this prescription's reference, with the
                // collection class taken from its ClassId.
                var serviceCall = PrescriptionRepository.Instance.TogglePausePrescriptions(new HiXCollectionReference(CurrentObject.ObjectId.ClassId) { CurrentObject.ObjectId });
                var result = (await serviceCall.ExecuteAsync()).Result;
                // Only the first returned model is used. A null or empty result is treated as an
                // error.
                var model = result?.FirstOrDefault();
                if (model != null)
                {
                    // Replacing DataSource changes Paused and the exchange commands, so the object
                    // and the pause label are both re-notified.
                    CurrentObject.DataSource = model.DataSource;
                    RaisePropertyChanged(nameof(CurrentObject));
                    RaisePropertyChanged(nameof(PausePrescriptionCommandText));
                }
                else
                {
                    ErrorDuringServiceCall = true;
                }
            }
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // Commit and discard both return HasNewData, so the caller can reload even when the
            // view is closed without committing.
            return HasNewData;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            return HasNewData;
        }

        private void CheckForCallErrors(object sender, bool error)
        {
            ErrorDuringServiceCall = error;

        }
        #endregion

    }
}
