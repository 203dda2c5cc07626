/*
 * Backs the double-approval tab for an administer action, offering a QR code for it and two
 * commands that post it to the infusion repository, one to approve it and one to administer it.
 * Both commands share IsAdministerActionValid: a null response puts the viewmodel in a timed error
 * state, an invalid one shows its first error message as a toast, and in either case nothing is
 * stored. On success the command keeps the returned action in _resultAdministerAction and commits
 * and closes. Both result methods return that field, which stays null until a call succeeds.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <summary>
    /// Viewmodel class to contain data and logic for the administration double approval tab.
    /// </summary>
    public class AdministerActionDoubleApprovalCodeViewModelV1 : ObjectViewModel<AdministerAction>
    {
        public string QrCode { get; }

        /// <summary>
        /// Command to administer an administration.
        /// </summary>
        public AsyncCommand AdministerAdministerActionCommand { get; }

        /// <summary>
        /// Command to approve an administration.
        /// </summary>
        public AsyncCommand ApproveAdministerActionCommand { get; }

        private AdministerAction _resultAdministerAction { get; set; }

        public AdministerActionDoubleApprovalCodeViewModelV1(AdministerAction administerAction)
        {
            CurrentObject = administerAction;

            // Single throws unless the object id holds exactly one id; the code is the fixed
            // prefix followed by that id, so an id of 42 gives the prefix with 42 appended.
            QrCode = "AACTDBCR" + administerAction.ObjectId.ObjectIds.Single();

            AdministerAdministerActionCommand = new AsyncCommand(async __ => await AdministerAdministerAction()
                .WithActivityIndicatorAsync(this));

            ApproveAdministerActionCommand = new AsyncCommand(async __ => await ApproveAdministerAction()
                .WithActivityIndicatorAsync(this));
        }

        private async Task ApproveAdministerAction()
        {
            var response = await InfusionRepository.Instance.ApproveAdministerAction(CurrentObject.ObjectId).ExecuteAsync();

            var administerAction = (ExchangeObjectWithStatus<PostStatus>)response;

            if (!await IsAdministerActionValid(administerAction))
            {
                return;
            }

            _resultAdministerAction = administerAction.GetObjectModel<AdministerAction>();

            await CommitAndCloseAsync();
        }

        private async Task AdministerAdministerAction()
        {
            // A missing dosage-on-time or prescribe-action reference is sent as a null id through
            // the null-conditional access, and only an empty list of element values is sent.
            var response =
                await InfusionRepository.Instance.AdministerAdministerAction(CurrentObject.ObjectId,
                    CurrentObject.DosageOnTime?.ObjectId,
                    CurrentObject.ActionTypeCode,
                    new System.Collections.Generic.List<ElementValue>(), 
                    CurrentObject.BatchNumber,
                    CurrentObject.ScanType,
                    CurrentObject.PrescribeAction?.ObjectId).ExecuteAsync();

            var administerAction = (ExchangeObjectWithStatus<PostStatus>)response;

            if (!await IsAdministerActionValid(administerAction))
            {
                return;
            }

            _resultAdministerAction = administerAction.GetObjectModel<AdministerAction>();

            await CommitAndCloseAsync();
        }

        /// <summary>
        /// Returns true only for a response that passes IsValid; the callers return early on false,
        /// so the view stays open after a failed call.
        /// </summary>
        private async Task<bool> IsAdministerActionValid(ExchangeObjectWithStatus<PostStatus> administerAction)
        {
            if (administerAction.IsValid() != true)
            {
                // The null check sits inside the invalid branch, so a null response leads to the
                // error state rather than to a toast.
                if (administerAction == null)
                {
                    await ServiceCallError();
                    return false;
                }

                // If the response carries no error message, the toast gets an empty string.
                await NavigationService.ShowToastAsync(administerAction.GetErrorMessages().FirstOrDefault() ?? string.Empty, true);
                return false;
            }
            return true;
        }

        protected override object DetermineDiscardResult()
        {
            return _resultAdministerAction;
        }
        protected override object DetermineCommitResult()
        {
            return _resultAdministerAction;
        }
        /// <summary> Puts the viewmodel in an error state <br/>
        /// Should only be called if the service call returned no result</summary>
        private async Task ServiceCallError()
        {
            ErrorDuringServiceCall = true;
            await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith(tsk => ErrorDuringServiceCall = false);
        }
    }
}
