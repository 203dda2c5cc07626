namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    #region Using Directives.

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
    ///   AdministerActionViewModel class.
    /// </summary>
    public class AdministerActionViewModel : MedicationObjectViewModel<AdministerAction>
    {
        /// <summary>
        ///   The token source of the current view data update.
        /// </summary>
        private CancellationTokenSource _currentUpdateTokenSource;

        /// <summary>
        /// Bound to element edits in the view. Each change triggers a delayed server update of the
        /// draft.
        /// </summary>
        public ICommand ElementChangedCommand { get; }

        public ICommand PostAdministerActionCommand { get; }

        public ICommand AddNoteCommand { get; }

        /// <summary>
        ///   Gets a value indicating whether this instance is updating the view data. Can be used for cancelling
        ///   commit.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is updating the view data; otherwise, <c>false</c>.
        /// </value>
        private bool ViewDataUpdating { get; set; }

        /// <summary>
        ///   Initializes a new instance of the <see cref="AdministerActionViewModel" /> class.
        /// </summary>
        /// <param name="administerAction">The administer action.</param>
        public AdministerActionViewModel(AdministerAction administerAction)
        {
            CurrentObject = administerAction;
            Mode = CurrentObject.ReadOnly ? ViewModelMode.View : ViewModelMode.Edit;
            // Starting from the nurse's own edit, this builds the flow below.
            ElementChangedCommand = new Command(param =>
            {
                OnElementChanged(param);
            });

            // CanAddNote asks the AddNote action link, so the note button follows the server's
            // exchange commands for the current object.
            AddNoteCommand = new AsyncCommand(AddNoteAsync, CanAddNote);
        }

        private bool CanAddNote(object parameter)
        {
            var actionLink = ActionLinkFactory.Create($"{"AdministerActionController".ToControllerPrefix()}/AddNote", CurrentObject);
            actionLink.Prepare();

            return actionLink.CanExecute();
        }

        private async Task AddNoteAsync(object parameter)
        {
            AdministerAction adm = await ActionLink.ExecuteAsync<AdministerAction>($"{"AdministerActionController".ToControllerPrefix()}/AddNote", CurrentObject)
                .WithActivityIndicatorAsync(this);

            // A null result, for example from a cancelled note, keeps the current object
            // unchanged.
            if (adm != null)
            {
                CurrentObject = adm;
            }
        }
        
        /// <summary>
        /// Called when an element value has changed.
        /// Cancels a pending view data update and starts a new one for the changed element.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void OnElementChanged(object param)
        {
            var changedElement = (Element)param;
            if (!changedElement.ValueChanged)
            {
                return;
            }

            // Cancelling the previous token makes any older pending update skip its remaining
            // steps. Only the newest edit reaches or applies the server result.
            _currentUpdateTokenSource?.Cancel();
            _currentUpdateTokenSource = new CancellationTokenSource();

            // The update runs in the background, and its exceptions are not observed by this
            // method because UpdateViewData is async void.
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

                // While true, CanCommit returns false so a commit cannot race a pending draft
                // update.
                ViewDataUpdating = true;
                // Other elements are locked during the update so no second edit is made against
                // data about to be replaced.
                CurrentObject.ViewData.MakeAllElementsReadOnly(element);

                // This 750 ms pause debounces rapid edits: a newer change within it cancels this
                // update before any server call is made.
                await Task.Delay(750);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                var resultObject = (AdministerAction)await AdministerActionDraftRepository.Instance.UpdateAdministerActionDraft(CurrentObject.ObjectId, element.ElementValue)
                                                                                 .ExecuteAsync().WithActivityIndicatorAsync(this);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                // On failure, the locks and the changed element's value are rolled back, so the
                // view matches the last server state.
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
                // A cancelled update leaves the flag set because the newer update that cancelled
                // it owns it and will clear it.
                if (!token.IsCancellationRequested)
                {
                    ViewDataUpdating = false;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance can commit.
        /// </summary>
        /// <returns> <c>true</c> if this instance can commit; otherwise, <c>false</c>. </returns>
        public override bool CanCommit() => !ViewDataUpdating;

        /// <summary>
        ///   Commits the asynchronous.
        /// </summary>
        /// <param name="e"> The <see cref="CommitViewModelEventArgs" /> instance containing the event data. </param>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // An action that is already administered or approved is finalized directly. Otherwise
            // it is validated first and handed to double approval.
            if (CurrentObject.IsAdministered == true || CurrentObject.IsApproved)
            {
                await AdministerAdministerActionDraft(e);
                return;
            }

            await AdministerOrApproveAdministerActionDraft(e);
        }

        /// <summary>
        ///   Administers the administrator action draft.
        /// </summary>
        /// <param name="e"> The <see cref="CommitViewModelEventArgs" /> instance containing the event data. </param>
        private async Task AdministerAdministerActionDraft(CommitViewModelEventArgs e)
        {
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await AdministerActionDraftRepository.Instance
                                                          .AdministerAndFinalizeAdministerActionDraft(CurrentObject.ObjectId, CurrentObject.BatchNumber)
                                                          .ExecuteAsync().WithActivityIndicatorAsync(this);

            if (exchangeObject?.Object == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_AdministerAction, true);
                // Cancelling the commit keeps the view open after a failed call.
                e.Cancel = true;
                return;
            }

            if (exchangeObject.Status.Equals(PostStatus.Warning))
            {
                // A warning keeps the view open but stores the returned action so its validation
                // messages are available.
                e.Cancel = true;
                ResultObject = new AdministerAction(exchangeObject);

                return;
            }

            ResultObject = new AdministerAction(exchangeObject);
        }

        /// <summary>
        ///   Validates the administrator action draft.
        /// </summary>
        /// <param name="e"> The <see cref="CommitViewModelEventArgs" /> instance containing the event data. </param>
        private async Task AdministerOrApproveAdministerActionDraft(CommitViewModelEventArgs e)
        {
            var exchangeObject = (ExchangeObjectWithStatus<PostStatus>)await AdministerActionDraftRepository.Instance
                                                          .ValidateAdministerActionDraft(CurrentObject.ObjectId, CurrentObject.BatchNumber)
                                                          .ExecuteAsync().WithActivityIndicatorAsync(this);
            if (exchangeObject?.Object == null)
            {
                await NavigationService.ShowToastAsync(Strings.ServiceCall_Error_AdministerAction, true);
                e.Cancel = true;
                return;
            }

            if (exchangeObject.Status.Equals(PostStatus.Warning))
            {
                e.Cancel = true;
                ResultObject = new AdministerAction(exchangeObject);
                return;
            }
            
            // After validation succeeds, the double approval code view is shown. Its returned
            // action becomes the result, and a null return (closed without completing) cancels the
            // commit.
            var administerAction = await ActionLink.ExecuteAsync<AdministerAction>($"{"AdministerActionController".ToControllerPrefix()}/ShowAdministerActionDoubleApprovalCodeView",
                                                                                   new AdministerAction(exchangeObject));

            if (administerAction == null)
            {
                e.Cancel = true;
                return;
            }

            ResultObject = administerAction;
        }

        /// <summary>
        /// Called every time the <see cref="ViewModel{T}.CurrentObject" /> is set.
        /// </summary>
        /// <param name="oldValue">The value before the object was set.</param>
        /// <param name="newValue">The value after the object was set.</param>
        public override void CurrentObjectChanged(AdministerAction oldValue, AdministerAction newValue)
        {
            // The first assignment, from the constructor, has no earlier values to carry over.
            if (oldValue == null)
            {
                return;
            }

            // Batch number and location are kept locally across server refreshes, because later
            // calls send BatchNumber back with each draft request.
            newValue.BatchNumber = oldValue.BatchNumber;
            newValue.LocationId = oldValue.LocationId;
        }
    }
}
