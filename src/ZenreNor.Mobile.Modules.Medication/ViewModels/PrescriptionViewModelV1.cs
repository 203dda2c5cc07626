/*
 * Offers stop, delete and pause or resume actions for one prescription. Each action is enabled
 * only when the matching exchange command on the prescription's data source is enabled, and each
 * runs under the activity indicator. Stop and pause first ask the repository whether the server
 * supports the operation, and show a not-supported alert if it does not. A completed stop or a
 * successful delete closes the view through CommitAndCloseAsync. HasNewData is returned on both
 * commit and discard, so the caller learns of any change however the view closes.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    internal class PrescriptionViewModelV1 : PrescriptionBaseViewModelV1
    {
        /// <summary>
        /// Starts false and, through the setter, can only become true.
        /// </summary>
        private bool _hasNewData = false;

        public AsyncCommand StopPrescriptionCommand { get; }

        public AsyncCommand DeletePrescriptionCommand { get; }

        public AsyncCommand PausePrescriptionCommand { get; }

        private bool HasNewData
        {
            get => _hasNewData;
            set
            {
                // The OR makes the flag sticky: once true, a later false leaves it true.
                _hasNewData |= value;
                RaisePropertyChanged("HasNewData");
            }
        }

        public string PausePrescriptionCommandText
        {
            // Reads Paused on every access, so raising this property after a toggle refreshes the
            // label.
            get => CurrentObject.Paused ? Strings.PauseCommand_Label_Start : Strings.PauseCommand_Label_Pause;
        }

        public PrescriptionViewModelV1(IPatientInfo patient, IPrescriptionModel prescription) : base(patient, prescription)
        {
            StopPrescriptionCommand = new AsyncCommand(async parameter =>
                await GoToStopView(parameter).WithActivityIndicatorAsync(this),
                obj => CanExecuteCommand("commands.prescription.stop"));

            DeletePrescriptionCommand = new AsyncCommand(async parameter =>
                await DeletePrescription(parameter).WithActivityIndicatorAsync(this),
                obj => CanExecuteCommand("commands.prescription.delete"));

            PausePrescriptionCommand = new AsyncCommand(async parameter =>
                await PausePrescription(parameter).WithActivityIndicatorAsync(this),
                obj => CanExecuteCommand("commands.prescription.pause"));
        }

        private bool CanExecuteCommand(string commandName)
        {
            // A command name missing from ExchangeCommands, or a null command, counts as disabled.
            var command = ((ExchangeObject)CurrentObject.DataSource).ExchangeCommands.ValueOrDefault(commandName);
            return command?.IsEnabled ?? false;
        }

        private async Task GoToStopView(object args)
        {
            if (!(await PrescriptionRepository.Instance.StopPrescriptionExistAsync()))
            {
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", "Versioning_NotSupported_Title"),
                    ResourceService.GetResource("Medication", "Versioning_NotSupported_Text"));
                return;
            }

            // The stop screen returns a bool. PatientMedicationStopViewModel gives true on commit
            // and false on discard.
            var result = await ActionLink.ExecuteAsync<bool>(nameof(PrescriptionController).ToControllerPrefix() + "/ShowPatientMedicationStop", Patient, CurrentObject);
            HasNewData = result;

            // The view closes whether or not the stop was confirmed. HasNewData tells the caller
            // which one happened.
            await CommitAndCloseAsync();
        }

        private async Task DeletePrescription(object args)
        {
            // Nothing happens unless the user confirms the yes/no alert.
            if (!await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", "DeletePrescription_Title"),
                ResourceService.GetResource("Medication", "DeletePrescription_Message"),
                ResourceService.GetResource("Commands", "YesCommand"),
                ResourceService.GetResource("Commands", "NoCommand")))
            {
                return;
            }

            bool prescriptionDeleted = (bool)await PrescriptionRepository.Instance.DeletePrescription(CurrentObject.ObjectId).ExecuteAsync();

            // Only a true result marks the data changed and closes the view. Otherwise the error
            // flag is set and the view stays open.
            if (prescriptionDeleted)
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
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", "Versioning_NotSupported_Title"),
                    ResourceService.GetResource("Medication", "Versioning_NotSupported_Text"));
                return;
            }

            var result = (await PrescriptionRepository.Instance
                .TogglePausePrescriptions(new HiXCollectionReference(CurrentObject.ObjectId.ClassId) { CurrentObject.ObjectId }).ExecuteAsync()).Result;
            var prescription = result?.FirstOrDefault();
            if (prescription != null)
            {
                ((ObjectModel)CurrentObject).DataSource = prescription.DataSource;
                RaisePropertyChanged(nameof(CurrentObject));
                RaisePropertyChanged(nameof(PausePrescriptionCommandText));
            }
            else
            {
                // A null or empty result leaves the prescription unchanged and sets the error
                // flag.
                ErrorDuringServiceCall = true;
            }
        }

        protected override object DetermineCommitResult() => HasNewData;

        /// <summary>
        /// Closing without committing still reports whether anything changed.
        /// </summary>
        protected override object DetermineDiscardResult() => HasNewData;

        /// <summary>
        /// Has the shape of an event handler: it copies the reported error flag into
        /// ErrorDuringServiceCall.
        /// </summary>
        private void CheckForCallErrors(object sender, bool error) => ErrorDuringServiceCall = error;
    }
}
