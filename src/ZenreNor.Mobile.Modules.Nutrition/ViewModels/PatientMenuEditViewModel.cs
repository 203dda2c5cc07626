using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class PatientMenuEditViewModel : NutritionBaseObjectViewModel<PatientMenu>
    {

    #region Private Backing Fields
      
        /// <summary>
        /// The patient menu that is being edited.
        /// </summary>
        private PatientMenu _resultPatientMenu;
        
        /// <summary>
        /// The index corresponding to <see cref="InputRegions"/> that determines the current region shown.
        /// </summary>
        private int _currentInputRegionIndex;
        
        /// <summary>
        /// The screen sections that the user can go through when editing a patient menu.
        /// </summary>
        private List<IViewViewModelPair> _inputRegions;
        
        /// <summary>
        /// If the sober registration for a patient menu is locked.
        /// </summary>
        private bool _soberRegistrationLocked;
        
        /// <summary>
        /// Command to continue with the patient menu edit while adding a sober prescription.
        /// </summary>
        private ICommand _continueWhenSoberCommand;
        
        /// <summary>
        /// If changing the current menu phase is currently within progress.
        /// This property is used for preventing discarding while committing or vice versa.
        /// </summary>
        private bool _changingMenuPhase;
    #endregion
    

    #region Properties

        /// <summary>
        /// The task of returning to the previous phase of the patient menu on discarding.
        /// </summary>
        protected Task ReturnToPreviousPhaseOnDiscardTask { get; set; } = null;
    
        /// <summary>
        /// The patient menu that is being created or edited before any changes are applied.
        /// </summary>
        public override PatientMenu CurrentObject
        {
            get => base.CurrentObject;
            protected set
            {
                // The base object is set first, so regions refreshed below see the same menu as
                // this view model. Before InitializeDataAsync has loaded the regions, there are
                // none to update.
                base.CurrentObject = value;
                if (InputRegions != null)
                {
                    // Every region view model is cast to PatientMenuInputBaseViewModel. A region
                    // whose view model is of another type throws here instead of being skipped.
                    foreach (IViewViewModelPair inputRegionVmPair in InputRegions)
                    {
                        ((PatientMenuInputBaseViewModel)inputRegionVmPair.ViewModel).UpdateCurrentObject(value);
                    }
                }
            }
        }

        /// <summary>
        /// The index corresponding to <see cref="InputRegions"/> that determines the current region shown.
        /// </summary>
        public int CurrentInputRegionIndex
        {
            get => _currentInputRegionIndex;
            set
            {
                int oldValue = _currentInputRegionIndex;
                _currentInputRegionIndex = value;
                RaisePropertyChanged(nameof(CurrentInputRegionIndex));
                // Setting the index before initialization finishes runs no phase logic, so the
                // starting index chosen in InitializeDataAsync does not itself advance the menu
                // phase. Setting the same value again only raises the change notification.
                if (oldValue != value && IsInitialized)
                {
                    CurrentInputRegionIndexChanged(oldValue, _currentInputRegionIndex);
                }
            }
        }

        /// <summary>
        /// The screen sections that the user can go through when editing a patient menu.
        /// </summary>
        public List<IViewViewModelPair> InputRegions
        {
            get => _inputRegions;
            set
            {
                _inputRegions = value;
                RaisePropertyChanged(nameof(InputRegions));
            }
        }

        /// <summary>
        /// If the sober registration for a patient menu is locked.
        /// </summary>
        public bool SoberRegistrationLocked
        {
            get => _soberRegistrationLocked;
            set
            {
                _soberRegistrationLocked = value;
                RaisePropertyChanged(nameof(SoberRegistrationLocked));
            }
        }

        /// <summary>
        /// Command to continue with the patient menu edit while adding a sober prescription.
        /// </summary>
        public ICommand ContinueWhenSoberCommand
        {
            get => _continueWhenSoberCommand;
            set
            {
                _continueWhenSoberCommand = value;
                RaisePropertyChanged(nameof(ContinueWhenSoberCommand));
            }
        }
        
        /// <summary>
        /// Command to change the preparation round of the patient menu.
        /// </summary>
        public ICommand ChangePreparationRoundCommand { get; }

        /// <summary>
        /// If changing the current menu phase is currently within progress.
        /// This property is used for preventing discarding while committing or vice versa.
        /// </summary>
        public bool ChangingMenuPhase
        {
            get => _changingMenuPhase;
            set
            {
                _changingMenuPhase = value;
                RaisePropertyChanged(nameof(ChangingMenuPhase));
            }
        }

        /// <summary>
        /// A <see cref="IViewViewModelPair"/> that corresponds to the input region with ordered dishes.
        /// null if ordered dishes cannot be registered with the patient menu.
        /// </summary>
        public IViewViewModelPair OrderRegion { get; set; }

        /// <summary>
        /// A <see cref="IViewViewModelPair"/> that corresponds to the input region with issued dishes.
        /// null if issued dishes cannot be registered with the patient menu.
        /// </summary>
        public IViewViewModelPair IssueRegion { get; set; }

        /// <summary>
        /// A <see cref="IViewViewModelPair"/> that corresponds to the input region with consumed dishes.
        /// null if consumed dishes cannot be registered with the patient menu.
        /// </summary>
        public IViewViewModelPair ConsumeRegion { get; set; }

        #endregion


        /// <summary>
        /// Inits the PatientMenuEditViewModel
        /// </summary>
        /// <param name="patientMenu">The <see cref="PatientMenu"/> that is being edited.
        /// Should be set to a new Instance if creating a new <see cref="PatientMenu"/>.</param>
        public PatientMenuEditViewModel(PatientMenu patientMenu): base()
        {
            Mode = ViewModelMode.Edit;
            // The button starts hidden and is only shown once initialization or unlocking decides
            // it should be.
            HideFloatingActionButton = true;
            
            CurrentObject = patientMenu;
            // Only an explicit true locks the screen. Any other value leaves the menu editable
            // from the start.
            SoberRegistrationLocked = CurrentObject.HasCompletelySoberPrescription == true;

            ContinueWhenSoberCommand = new Command(ContinueWhenSober);
            ChangePreparationRoundCommand = new AsyncCommand(ChangePreparationRound, CanChangePreparationRound);
        }

        /// <summary>
        /// Calls the service that switches the preparation rounds of the ordered dishes.
        /// </summary>
        /// <param name="arg">ignored</param>
        private async Task ChangePreparationRound(object arg)
        {
            // The whole current menu is sent to the server, and an activity indicator is shown
            // while the call runs.
            await ActionLink.ExecuteAsync($"{"PatientMenuController".ToControllerPrefix()}/ChangePreparationRound", CurrentObject).WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Determines if the preparation round of the patient menu can be changed.
        /// </summary>
        /// <param name="arg">ignored</param>
        /// <returns></returns>
        /// <remarks>The view reads it when bound, while InitializeDataAsync may have set OrderRegion but not yet InputRegions.</remarks>
        private bool CanChangePreparationRound(object arg) => CurrentObject.MenuSelectionTypeCode == "1" 
                                                              && OrderRegion != null && InputRegions?[CurrentInputRegionIndex] == OrderRegion && CurrentObject.CanEditOrderedDishes;

        /// <summary>
        /// Method that unlocks the patient menu for editing upon clicking on the continue button for a sober prescription.
        /// </summary>
        /// <param name="obj">ignored</param>
        private void ContinueWhenSober(object obj)
        {
            // Unlocking also recomputes the floating action button visibility. Otherwise it would stay
            // hidden from the constructor until something recomputes its visibility.
            SoberRegistrationLocked = false;
            SetFloatingActionButtonVisiblity();
        }

        /// <inheritdoc cref="NutritionBaseObjectViewModel{TObject}.InitializeDataAsync"/>
        protected async override Task InitializeDataAsync()
        {
            InputRegions = await GetInputRegions();
            // The regions must be loaded before the starting index is chosen, because
            // GetStartingIndex looks up positions in InputRegions.
            CurrentInputRegionIndex = GetStartingIndex();
            // The round's button was bound before the regions existed: it asks again now.
            ((Command)ChangePreparationRoundCommand).InvalidateCanExecute();
            
            // With no regions at all, the overlay view is shown instead of an empty editor.
            IsOverlayViewVisible = InputRegions.Count == 0;

            SetFloatingActionButtonVisiblity();
        }

        /// <summary>
        /// Gets the input regions that should be used for this <see cref="PatientMenu"/>
        /// </summary>
        protected virtual async Task<List<IViewViewModelPair>> GetInputRegions()
        {
            // Regions are always added in the order order, issue, consume, so a higher index
            // always means a later phase. For example, with only issue and consume available,
            // issue is index 0 and consume is index 1.
            List<IViewViewModelPair> regions = new List<IViewViewModelPair>();
            if (CurrentObject.OrderedDishesRegistrationAvailable)
            {
                IViewViewModelPair orderedDishesRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>($"{"PatientMenuController".ToControllerPrefix()}/PatientMenuOrderInputRegionView", CurrentObject, this);
                regions.Add(orderedDishesRegion);
                OrderRegion = orderedDishesRegion;
            }
            if (CurrentObject.IssuedDishesRegistrationAvailable)
            {
                IViewViewModelPair issuedDishesRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>($"{"PatientMenuController".ToControllerPrefix()}/PatientMenuIssueInputRegionView", CurrentObject, this);
                regions.Add(issuedDishesRegion);
                IssueRegion = issuedDishesRegion;
            }
            if (CurrentObject.ConsumedDishesRegistrationAvailable)
            {
                IViewViewModelPair consumedDishesRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>($"{"PatientMenuController".ToControllerPrefix()}/PatientMenuConsumeInputRegionView", CurrentObject, this);
                regions.Add(consumedDishesRegion);
                ConsumeRegion = consumedDishesRegion;
            }

            return regions;
        }

        /// <summary>
        /// The starting view of the patient menu dependant on any rounds which are started.
        /// </summary>
        private int GetStartingIndex()
        {
            // Determines which editable tab should be shown when opening the page.
            // The Consumption tab has the priority, after which Issue and Order.

            if (ConsumeRegion != null && CurrentObject.CanEditConsumedDishes)
            {
                // The latest editable phase wins, so a menu whose consumed dishes are editable
                // opens on that tab even if earlier phases are still editable.
                return InputRegions.IndexOf(ConsumeRegion);
            }
            if (IssueRegion != null && CurrentObject.CanEditIssuedDishes)
            {
                return InputRegions.IndexOf(IssueRegion);
            }
            if (OrderRegion != null && CurrentObject.CanEditOrderedDishes)
            {
                return InputRegions.IndexOf(OrderRegion);
            }

            // Should not be reachable, but it is here for backup. Causing the first tab to be shown.
            return 0;
        }

        /// <summary>
        /// <para>
        /// Determines if the floating action button should be hidden.
        /// </para>
        /// <para>
        /// Select Patient and Sober Registration is locked.
        /// </para>
        /// <para>
        /// Edit Order Dishes, Issue Dishes and Consumption Dishes are all editable.
        /// When one is locked and the other is editable, we want to show the FAB.
        /// </para>
        /// </summary>
        private bool DetermineFloatingActionButtonVisiblity()
        {
            // Returning true hides the button whenever no valid region is selected. This covers
            // the regions not being loaded yet, and an empty region list where index 0 is already
            // out of range.
            if (InputRegions == null || CurrentInputRegionIndex < 0 || CurrentInputRegionIndex >= InputRegions.Count)
            {
                return true;
            }

            IViewViewModelPair currentInputRegion = InputRegions[CurrentInputRegionIndex];

            // Note: viewModels don't have to be null checked because if they are null, then they will evaluate to false.

            // when "select patient" and "sober registration" is locked
            if (CurrentObject.HasCompletelySoberPrescription == true && SoberRegistrationLocked)
            {
                return true;
            }
            // Regions are compared by reference. A null OrderRegion can never equal a region taken
            // from the list, so a phase that is not available never makes the button visible.
            if (currentInputRegion == OrderRegion && CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }
            if (currentInputRegion == IssueRegion && CurrentObject.CanEditIssuedDishes)
            {
                return false;
            }
            if (currentInputRegion == ConsumeRegion && CurrentObject.CanEditConsumedDishes)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the action that should be done with discarding changes when changing the phase of the patient menu.
        /// </summary>
        /// <param name="oldIndex">The previous index of <see cref="CurrentInputRegionIndex"/></param>
        /// <param name="newIndex">The current index of <see cref="CurrentInputRegionIndex"/></param>
        protected virtual void SetReturnToPreviousPhaseOnDiscardTask(int oldIndex, int newIndex)
        {
            // return if the patient menu is not in the database
            if (CurrentObject.ObjectState == ObjectModelState.New) return;
            
            IViewViewModelPair previousInputRegion = InputRegions[oldIndex];
            IViewViewModelPair currentInputRegion = InputRegions[newIndex];

            if (previousInputRegion == OrderRegion && currentInputRegion == IssueRegion)
            {
                // The task is created unstarted, so the server call that moves the menu back to
                // ordered-dish registration runs only if the user later discards. Each forward
                // phase change replaces any earlier task, so a discard undoes only the most recent
                // forward step.
                ReturnToPreviousPhaseOnDiscardTask = new Task<Task>(async () =>
                {
                    await PatientMenuRepository.Instance.ReturnToOrderedDishesRegistration(CurrentObject.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this);
                });
            }
            else if (previousInputRegion == IssueRegion && currentInputRegion == ConsumeRegion)
            {
                // Same deferred rollback as above, here from the consumed-dish phase back to
                // issued-dish registration. It runs only when DiscardAsync starts it.
                ReturnToPreviousPhaseOnDiscardTask = new Task<Task>(async () =>
                {
                    await PatientMenuRepository.Instance.ReturnToIssuedDishesRegistration(CurrentObject.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(this);
                });
            }
        }

        /// <summary>
        /// Resets the <see cref="ReturnToPreviousPhaseOnDiscardTask"/> to null;
        /// </summary>
        public void ResetReturnToPreviousPhaseOnDiscardTask()
        {
            ReturnToPreviousPhaseOnDiscardTask = null;
        }
        
        /// <summary>
        /// Gets called when <see cref="CurrentInputRegionIndex"/> has changed values.
        /// </summary>
        /// <param name="oldIndex">The previous index of <see cref="CurrentInputRegionIndex"/></param>
        /// <param name="newIndex">The current index of <see cref="CurrentInputRegionIndex"/></param>
        public async void CurrentInputRegionIndexChanged(int oldIndex, int newIndex)
        {
            // Only a move to a higher index changes the menu phase on the server. Moving back to
            // an earlier region changes nothing remotely and keeps any rollback task already set.
            if (newIndex > oldIndex)
            {
                // the menu phase is changed when going to a next phase

                PatientMenuInputBaseViewModel currentInputRegionViewModel = (PatientMenuInputBaseViewModel)InputRegions[newIndex].ViewModel;
                if (currentInputRegionViewModel.CanProceedToMenuPhase())
                {
                    if (await currentInputRegionViewModel.ProceedToMenuPhase())
                    {
                        // The rollback is registered only after the server accepted the phase
                        // change. If ProceedToMenuPhase returns false, a discard has nothing to
                        // return from.
                        SetReturnToPreviousPhaseOnDiscardTask(oldIndex, newIndex);
                    }
                }
            }

            SetFloatingActionButtonVisiblity();
        }

        /// <summary>
        /// Sets the floating action button to be visible or hidden depending on <see cref="DetermineFloatingActionButtonVisiblity"/>.
        /// </summary>
        public void SetFloatingActionButtonVisiblity()
        {
            // True means hidden, matching the result of DetermineFloatingActionButtonVisiblity.
            HideFloatingActionButton = DetermineFloatingActionButtonVisiblity();
        }

        /// <summary>
        /// Updates the current object.
        /// </summary>
        /// <param name="patientMenu"></param>
        public void UpdateCurrentObject(PatientMenu patientMenu)
        {
            // Button visibility is recomputed because edit rights and sober state come from the
            // new menu.
            CurrentObject = patientMenu;
            SetFloatingActionButtonVisiblity();
        }

        public override bool CanCommit()
        {
            // Both commit and discard are blocked while a phase change is in progress, so neither
            // can run against a half-changed menu.
            return !ChangingMenuPhase;
        }

        public override bool CanDiscard()
        {
            return !ChangingMenuPhase;
        }

        /// <inheritdoc cref="NutritionBaseObjectViewModel{TObject}.CommitAsync"/>
        protected async override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The commit posts through whichever region is currently shown, and that region's view
            // model decides what is sent to the server.
            _resultPatientMenu = await ((PatientMenuInputBaseViewModel)InputRegions[CurrentInputRegionIndex].ViewModel).PostPatientMenu().WithActivityIndicatorAsync(this);

            // A null result means the post failed. Setting Cancel keeps the page open, and the
            // base commit still runs with the cancel flag set.
            if (_resultPatientMenu == null)
            {
                ShowServiceCallErrorToast();
                e.Cancel = true;
            }

            await base.CommitAsync(e);
        }

        /// <inheritdoc cref="NutritionBaseObjectViewModel{TObject}.DetermineCommitResult"/>
        protected override object DetermineCommitResult() => _resultPatientMenu;

        /// <inheritdoc cref="ViewModel.ConfirmDiscardAsync"/>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Discarding never asks the user for confirmation.
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        /// <inheritdoc cref="NutritionBaseObjectViewModel{TObject}.DiscardAsync"/>
        protected async override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            if (ReturnToPreviousPhaseOnDiscardTask != null)
            {
                // Start is what runs the rollback built in SetReturnToPreviousPhaseOnDiscardTask.
                // A task that was never started does nothing, and a null task means no phase
                // change needs undoing.
                ReturnToPreviousPhaseOnDiscardTask.Start();
                if (ReturnToPreviousPhaseOnDiscardTask is Task<Task> rollbackTask)
                {
                    await rollbackTask.Unwrap();
                }
            }
            await base.DiscardAsync(e);
        }
    }
}
