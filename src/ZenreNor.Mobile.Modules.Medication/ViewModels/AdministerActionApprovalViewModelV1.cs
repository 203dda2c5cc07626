/*
 * Shows an administer action read-only and lets the user approve it. The constructor takes the
 * patient from the authorization service and wires an approve command that is enabled only while
 * the current object allows its double-approval command; InitializeDataAsync then reads the
 * patient record by number. Approving posts the object id to the infusion repository. On a valid
 * response it keeps the returned action and commits and closes, and DetermineCommitResult and
 * DetermineDiscardResult both hand that action back. An invalid response shows its first error
 * message as a toast, and a null one sets a timed error state instead.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class AdministerActionApprovalViewModelV1 : ObjectViewModel<AdministerAction>
    {
        /// <summary>
        /// Contains info pertaining to the current patient.
        /// </summary>
        public IPatientInfo Patient { get; }

        /// <summary>
        /// The patient read by its number (the view names it and its number; see ReadByNumberAsync).
        /// </summary>
        public IPatientInfo PatientRecord { get; private set; }

        /// <summary>
        /// Command to approve an administration.
        /// </summary>
        public AsyncCommand ApproveAdministerActionCommand { get; }

        /// <summary>
        /// Stays null until an approval succeeds, so closing the view before then returns null from
        /// both result methods.
        /// </summary>
        private AdministerAction _resultAdministerAction { get; set; }

        public AdministerActionApprovalViewModelV1(AdministerAction AdministerAction) : base(AdministerAction)
        {
            // Runs after the base constructor has taken the object, and marks its view data
            // read-only for this screen.
            AdministerAction.ViewData.ReadOnly = true;
            Patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

            ApproveAdministerActionCommand =
                new AsyncCommand(
                    async _ => await ApproveAdministration().WithActivityIndicatorAsync(this),
                    _ => CurrentObject.CanExecuteCommand("Commands.AdministerAction.DoubleApprovalRequired"));
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // PropertyChanged is raised by hand because the property has a plain setter.
            PatientRecord = await Patient.ReadByNumberAsync();
            RaisePropertyChanged(nameof(PatientRecord));
        }

        private async Task ApproveAdministration()
        {
            var response = (ExchangeObjectWithStatus<PostStatus>)await InfusionRepository.Instance.ApproveAdministerAction(CurrentObject.ObjectId).ExecuteAsync();

            if (response.IsValid() != true)
            {
                if (response == null)
                {
                    await ServiceCallError();
                    return;
                }

                await NavigationService.ShowToastAsync(response.GetErrorMessages().FirstOrDefault() ?? string.Empty, true);
                return;
            }

            _resultAdministerAction = response.GetObjectModel<AdministerAction>();

            await CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult()
        {
            return _resultAdministerAction;
        }

        protected override object DetermineDiscardResult()
        {
            return _resultAdministerAction;
        }

        /// <summary> Puts the viewmodel in an error state <br/>
        /// Should only be called if the service call returned no result</summary>
        private async Task ServiceCallError()
        {
            ErrorDuringServiceCall = true;
            // The flag is cleared only after the alert length has passed, so the error state stays
            // visible for that long.
            await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith(tsk => ErrorDuringServiceCall = false);
        }
    }
}
