/*
 * Shows an administer action draft as a code string and offers two ways to finalize it:
 * administering or approving. Both commands send the draft's object id and batch number to the
 * draft repository, then pass the reply to one shared check. That check shows a toast and keeps
 * the view open on a missing result or a warning, and otherwise commits and closes.
 */
namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    #region Using Directives.

    using System.Linq;
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Modules.Medication.Core;
    using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
    using ZenreNor.Mobile.Modules.Medication.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Resources;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    #endregion

    /// <summary>
    ///   Class AdministerActionDoubleApprovalCodeViewModel.
    /// </summary>
    public class AdministerActionDoubleApprovalCodeViewModel : MedicationObjectViewModel<AdministerAction>
    {
        public string QrCode { get; }

        public AsyncCommand AdministerAdministerActionCommand { get; }

        public AsyncCommand ApproveAdministerActionCommand { get; }

        public AdministerActionDoubleApprovalCodeViewModel(AdministerAction administerAction)
        {
            CurrentObject = administerAction;

            // Single() throws here if the object id holds zero or several ids, so this view model
            // can only be built for one draft.
            QrCode = $"AACTDBCRDRFT{administerAction.ObjectId.ObjectIds.Single()}";
            AdministerAdministerActionCommand = new AsyncCommand(AdministerAdministerAction);
            ApproveAdministerActionCommand = new AsyncCommand(ApproveAdministerAction);
        }

        /// <summary>
        /// Approves the administer action draft.
        /// </summary>
        /// <param name="parameter"> The parameter. </param>
        private async Task ApproveAdministerAction(object parameter)
        {
            // Approving and administering differ only in which repository call they make; both
            // send the batch number currently held on the action.
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await AdministerActionDraftRepository.Instance
                                                          .ApproveAndFinalizeAdministerActionDraft(CurrentObject.ObjectId, CurrentObject.BatchNumber)
                                                          .ExecuteAsync().WithActivityIndicatorAsync(this);

            await ValidateAndCommit(exchangeObject);
        }

        /// <summary>
        /// Administers the administer action draft.
        /// </summary>
        /// <param name="parameter"> The parameter. </param>
        private async Task AdministerAdministerAction(object parameter)
        {
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await AdministerActionDraftRepository.Instance
                                                          .AdministerAndFinalizeAdministerActionDraft(CurrentObject.ObjectId, CurrentObject.BatchNumber)
                                                          .ExecuteAsync().WithActivityIndicatorAsync(this);

            await ValidateAndCommit(exchangeObject);
        }

        private async Task ValidateAndCommit(ExchangeObjectWithStatus<PostStatus> exchangeObject)
        {
            // A null exchange object and a reply without an object are handled alike: an error
            // toast, no result set, nothing committed.
            if (exchangeObject?.Object == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_AdministerAction, true);
                return;
            }
            // ResultObject is set before the warning check, so on a warning it holds the returned
            // action with its validation messages even though nothing is committed.
            ResultObject = new AdministerAction(exchangeObject);

            if (exchangeObject.Status.Equals(PostStatus.Warning))
            {
                // Only the first validation message is shown; FirstOrDefault yields null when
                // there are none.
                await NavigationService.ShowToastAsync(ResultObject.ValidationMessages.FirstOrDefault(), true);
                return;
            }

            // Any status other than Warning reaches this line, since Warning is the only status
            // value tested.
            await CommitAndCloseAsync();
        }
    }
}
