namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    #region Using Directives.

    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Modules.Medication.Core;
    using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
    using ZenreNor.Mobile.Modules.Medication.Models.View;
    using ZenreNor.Mobile.Modules.Medication.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Resources;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    using MacAllan;

    #endregion

    /// <summary>
    ///   AdministerActionViewModel for servers without administer action drafts: the edits are kept
    ///   as mutations on the client, sent with every view data update and posted on commit.
    /// </summary>
    public class AdministerActionViewModelV1 : MedicationObjectViewModel<AdministerAction>
    {
        /// <summary>
        ///   The element values changed so far, one per field.
        /// </summary>
        private readonly List<ElementValue> _mutations = new List<ElementValue>();

        /// <summary>
        ///   The token source of the current view data update.
        /// </summary>
        private CancellationTokenSource _currentUpdateTokenSource;

        /// <summary>
        ///   Bound to element edits in the view; each change triggers a delayed view data update.
        /// </summary>
        public ICommand ElementChangedCommand { get; }

        /// <summary>
        ///   Gets a value indicating whether this instance is updating the view data.
        /// </summary>
        private bool ViewDataUpdating { get; set; }

        /// <summary>
        ///   Initializes a new instance of the <see cref="AdministerActionViewModelV1" /> class.
        /// </summary>
        /// <param name="administerAction">The administer action.</param>
        public AdministerActionViewModelV1(AdministerAction administerAction)
        {
            CurrentObject = administerAction;
            Mode = CurrentObject.ReadOnly ? ViewModelMode.View : ViewModelMode.Edit;
            ElementChangedCommand = new Command(OnElementChanged);
        }

        /// <summary>
        ///   Replaces the mutation of the changed element's field and starts a new view data update,
        ///   cancelling a pending one.
        /// </summary>
        private void OnElementChanged(object param)
        {
            var changedElement = (Element)param;
            if (!changedElement.ValueChanged)
            {
                return;
            }

            ElementValue elementValue = changedElement.ElementValue;
            _mutations.RemoveAll(mutation => mutation.ClassId == elementValue.ClassId && mutation.FieldName == elementValue.FieldName);
            _mutations.Add(elementValue);

            _currentUpdateTokenSource?.Cancel();
            _currentUpdateTokenSource = new CancellationTokenSource();

            var token = _currentUpdateTokenSource.Token;
            Task.Run(() => UpdateViewData(changedElement, token));
        }

        private async void UpdateViewData(Element element, CancellationToken token)
        {
            try
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                ViewDataUpdating = true;
                CurrentObject.ViewData.MakeAllElementsReadOnly(element);

                // Debounces rapid edits, as the draft view model does.
                await Task.Delay(750);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                var resultObject = (AdministerAction)await InfusionRepository.Instance
                                                                              .UpdateAdministerActionViewData2(CurrentObject.ObjectId, CurrentObject.DosageOnTime?.ObjectId, CurrentObject.ActionTypeCode, _mutations, CurrentObject.PrescribeAction?.ObjectId)
                                                                              .ExecuteAsync().WithActivityIndicatorAsync(this);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                if (resultObject == null)
                {
                    CurrentObject.ViewData.RollbackReadOnlyValueOfAllElements();
                    element.RollBack();
                    return;
                }

                CurrentObject.ViewData = resultObject.ViewData;
            }
            finally
            {
                if (!token.IsCancellationRequested)
                {
                    ViewDataUpdating = false;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance can commit.
        /// </summary>
        public override bool CanCommit() => !ViewDataUpdating;

        /// <summary>
        ///   Posts the mutations: an action that needs double approval is saved and handed to the
        ///   double approval code view, any other action is administered.
        /// </summary>
        /// <param name="e"> The <see cref="CommitViewModelEventArgs" /> instance containing the event data. </param>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (CurrentObject.CanExecuteCommand(MedicationContractConstants.AdministerAction.Commands.DoubleApprovalRequiredCommand))
            {
                await UpdateAndApproveAdministerAction(e);
                return;
            }

            await AdministerAdministerAction(e);
        }

        private async Task AdministerAdministerAction(CommitViewModelEventArgs e)
        {
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await InfusionRepository.Instance
                                                                                               .AdministerAdministerAction(CurrentObject.ObjectId, CurrentObject.DosageOnTime?.ObjectId, CurrentObject.ActionTypeCode, _mutations, CurrentObject.BatchNumber, CurrentObject.ScanType, CurrentObject.PrescribeAction?.ObjectId)
                                                                                               .ExecuteAsync().WithActivityIndicatorAsync(this);
            if (!await IsPosted(exchangeObject, e))
            {
                return;
            }

            ResultObject = new AdministerAction(exchangeObject);
        }

        private async Task UpdateAndApproveAdministerAction(CommitViewModelEventArgs e)
        {
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await InfusionRepository.Instance
                                                                                               .UpdateAdministerAction(CurrentObject.ObjectId, CurrentObject.DosageOnTime?.ObjectId, CurrentObject.ActionTypeCode, _mutations, CurrentObject.BatchNumber, CurrentObject.PrescribeAction?.ObjectId)
                                                                                               .ExecuteAsync().WithActivityIndicatorAsync(this);
            if (!await IsPosted(exchangeObject, e))
            {
                return;
            }

            // The saved action goes to the double approval code view with what the client holds
            // for it; a null result (closed without completing) cancels the commit.
            var savedAdministerAction = new AdministerAction(exchangeObject)
            {
                DosageOnTime = CurrentObject.DosageOnTime,
                PrescribeAction = CurrentObject.PrescribeAction,
                ScanType = CurrentObject.ScanType,
                LocationId = CurrentObject.LocationId,
                BatchNumber = CurrentObject.BatchNumber
            };
            var administerAction = await ActionLink.ExecuteAsync<AdministerAction>($"{"AdministerActionController".ToControllerPrefix()}/ShowAdministerActionDoubleApprovalCodeView",
                                                                                   savedAdministerAction);
            if (administerAction == null)
            {
                e.Cancel = true;
                return;
            }

            ResultObject = administerAction;
        }

        /// <summary>
        ///   Returns whether the post succeeded; otherwise the commit is cancelled, with a toast when
        ///   the call failed or the returned action (with its validation messages) on a warning.
        /// </summary>
        private async Task<bool> IsPosted(ExchangeObjectWithStatus<PostStatus> exchangeObject, CommitViewModelEventArgs e)
        {
            if (exchangeObject?.Object == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_AdministerAction, true);
                e.Cancel = true;
                return false;
            }

            if (exchangeObject.Status.Equals(PostStatus.Warning))
            {
                e.Cancel = true;
                ResultObject = new AdministerAction(exchangeObject);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the batch number and location across view data updates.
        /// </summary>
        public override void CurrentObjectChanged(AdministerAction oldValue, AdministerAction newValue)
        {
            if (oldValue == null)
            {
                return;
            }

            newValue.BatchNumber = oldValue.BatchNumber;
            newValue.LocationId = oldValue.LocationId;
        }
    }
}
