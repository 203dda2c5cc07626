/*
 * Edits a PatientMenu through up to three input regions, order, issue and consume, each a view and
 * view model pair fetched from the patient menu controller via ActionLink. InitializeDataAsync
 * builds the regions from the menu's availability flags and picks the starting one. CommitAsync
 * has each available, editable region post the menu and returns the last result. A completely
 * sober prescription locks registration and hides the floating action button until the user
 * continues.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    public class PatientMenuEditViewModelV1 : NutritionBaseObjectViewModel<PatientMenu>
    {
        /// <summary>
        /// Set only by CommitAsync and never reset, so a later commit that posts nothing keeps the
        /// earlier menu.
        /// </summary>
        private PatientMenu _resultPatientMenu;

        //Wizard
        private int _currentInputRegionIndex;
        /// <summary>
        /// Initially set from GetStartingIndex once the regions load.
        /// </summary>
        public int CurrentInputRegionIndex
        {
            get { return _currentInputRegionIndex; }
            set
            {
                _currentInputRegionIndex = value;
                RaisePropertyChanged(nameof(CurrentInputRegionIndex));
            }
        }

        /// <summary>
        /// Fixed order: order, issue, consume, each present only when its registration is
        /// available.
        /// </summary>
        private List<IViewViewModelPair> _inputRegions;
        public List<IViewViewModelPair> InputRegions
        {
            get { return _inputRegions; }
            set
            {
                _inputRegions = value;
                RaisePropertyChanged(nameof(InputRegions));
            }
        }

        /// <summary>
        /// True at start for a completely sober prescription; a null flag counts as false.
        /// </summary>
        private bool _soberRegistrationLocked;
        public bool SoberRegistrationLocked
        {
            get { return _soberRegistrationLocked; }
            set
            {
                _soberRegistrationLocked = value;
                RaisePropertyChanged(nameof(SoberRegistrationLocked));
            }
        }

        private ICommand _continueWhenSoberCommand;
        public ICommand ContinueWhenSoberCommand
        {
            get { return _continueWhenSoberCommand; }
            set
            {
                _continueWhenSoberCommand = value;
                RaisePropertyChanged(nameof(ContinueWhenSoberCommand));
            }
        }
        
        /// <summary>
        /// Null when that registration is unavailable, since each is set only as its region loads.
        /// </summary>
        public IViewViewModelPair OrderRegion { get; set; }
        public IViewViewModelPair IssueRegion { get; set; }
        public IViewViewModelPair ConsumeRegion { get; set; }


        public PatientMenuEditViewModelV1(PatientMenu patientMenu)
        {
            Mode = ViewModelMode.Edit;
            CurrentObject = patientMenu;
            
            SoberRegistrationLocked = CurrentObject.HasCompletelySoberPrescription ?? false;
            ContinueWhenSoberCommand = new Command(ContinueWhenSober);
            HideFloatingActionButton = DetermineFloatingActionButtonVisibility();
        }

        /// <summary>
        /// Unlocks registration and shows the button without re-checking which sections are
        /// editable.
        /// </summary>
        private void ContinueWhenSober(object obj)
        {
            SoberRegistrationLocked = false;
            HideFloatingActionButton = false;
        }
        
        /// <summary>
        /// True means hide. Because &amp;&amp; binds tighter than ||, a sober prescription hides
        /// the button even when, say, ordered dishes are editable and available.
        /// </summary>
        private bool DetermineFloatingActionButtonVisibility()
        {
            if ((!CurrentObject.CanEditOrderedDishes || !CurrentObject.OrderedDishesRegistrationAvailable) && 
                (!CurrentObject.CanEditIssuedDishes || !CurrentObject.IssuedDishesRegistrationAvailable) && 
                (!CurrentObject.CanEditConsumedDishes || !CurrentObject.ConsumedDishesRegistrationAvailable) || CurrentObject.HasCompletelySoberPrescription == true)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// GetStartingIndex reads InputRegions and the region properties, so the regions must load
        /// first. With no regions the overlay shows and the index becomes -1.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            InputRegions = await GetInputRegions();
            CurrentInputRegionIndex = GetStartingIndex();
            IsOverlayViewVisible = InputRegions.Count == 0;
        }

        private async Task<List<IViewViewModelPair>> GetInputRegions()
        {
            var regions = new List<IViewViewModelPair>();
            
            if (CurrentObject.OrderedDishesRegistrationAvailable)
            {
                var orderRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("PatientMenuController".ToControllerPrefix() + "/PatientMenuOrderInputRegionView", new object[] { CurrentObject });
                regions.Add(orderRegion);
                OrderRegion = orderRegion;
            }
            
            if (CurrentObject.IssuedDishesRegistrationAvailable)
            {
                var issueRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("PatientMenuController".ToControllerPrefix() + "/PatientMenuIssueInputRegionView", new object[] { CurrentObject });
                regions.Add(issueRegion);
                IssueRegion = issueRegion;
            }
            
            if (CurrentObject.ConsumedDishesRegistrationAvailable)
            {
                var consumeRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>("PatientMenuController".ToControllerPrefix() + "/PatientMenuConsumeInputRegionView", new object[] { CurrentObject });
                regions.Add(consumeRegion);
                ConsumeRegion = consumeRegion;
            }
            return regions;
        }

        /// <summary>
        /// Prefers the latest editable stage: consume, then issue, then order. Example: with issue
        /// and consume loaded and only issue editable, this gives index 0; with nothing editable it
        /// gives the last index.
        /// </summary>
        private int GetStartingIndex()
        {
            if (ConsumeRegion != null && CurrentObject.CanEditConsumedDishes)
                return InputRegions.IndexOf(ConsumeRegion);
            if (IssueRegion != null && CurrentObject.CanEditIssuedDishes)
                return InputRegions.IndexOf(IssueRegion);
            if (OrderRegion != null && CurrentObject.CanEditOrderedDishes)
                return InputRegions.IndexOf(OrderRegion);

            return InputRegions.Count - 1;
        }

        /// <summary>
        /// Each available, editable region posts in order under an activity indicator, and each
        /// post overwrites the result. A null from the consume post therefore cancels the commit
        /// even after a successful order post. The region view models must derive from
        /// PatientMenuInputBaseViewModelV1 or the cast throws.
        /// </summary>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (CurrentObject.OrderedDishesRegistrationAvailable && CurrentObject.CanEditOrderedDishes)
            {
                _resultPatientMenu = await ((PatientMenuInputBaseViewModelV1)OrderRegion.ViewModel).PostPatientMenu().WithActivityIndicatorAsync(this);
            }
            if (CurrentObject.IssuedDishesRegistrationAvailable && CurrentObject.CanEditIssuedDishes)
            {
                _resultPatientMenu = await ((PatientMenuInputBaseViewModelV1)IssueRegion.ViewModel).PostPatientMenu().WithActivityIndicatorAsync(this);
            }
            if (CurrentObject.ConsumedDishesRegistrationAvailable && CurrentObject.CanEditConsumedDishes)
            {
                _resultPatientMenu = await ((PatientMenuInputBaseViewModelV1)ConsumeRegion.ViewModel).PostPatientMenu().WithActivityIndicatorAsync(this);
            }
            
            // Cancellation still goes through the base commit with e.Cancel set.
            if (_resultPatientMenu == null)
            {
                ShowServiceCallErrorToast();
                e.Cancel = true;
            }
            
            await base.CommitAsync(e);
        }

        /// <summary>
        /// The commit result is the posted menu, not CurrentObject.
        /// </summary>
        protected override object DetermineCommitResult()
        {
            return _resultPatientMenu;
        }

        /// <summary>
        /// Discard is confirmed at once, without prompting.
        /// </summary>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }
    }
}
