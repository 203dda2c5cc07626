/*
 * A form for adding a free-text activity: the user picks a main category and, where needed, an
 * input subcategory, enters text, and saves it either as a text order or as a note. Initialization
 * loads the maximum order text length and the user's first nursing activity view at the same time,
 * and closes the form with an alert when that view has no items. Selecting a main item picks the
 * first input subitem or clears the subitem. Each selection recomputes whether an ad-hoc order
 * definition exists and resets DoMakeOrder to match. On commit the input is validated and saved
 * under an activity indicator, and a RefreshActivityPlanMessage is sent on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    internal class AddTextActivityViewModel : ViewModel
    {
        /// <summary>
        /// Starts true, but each selection change overwrites it with HasAdHocOrderDefinition, so a
        /// user's toggle lasts only until the next selection.
        /// </summary>
        private bool _doMakeOrder = true;
        private bool _hasAdHocOrderDefinition = true;

        private string _text;
        private string _textErrorMessage;
        private string _subCategoryErrorMessage;

        private IActivityViewItem _selectedMainActivityViewItem;
        private IActivityViewItem _selectedSubActivityViewItem;

        /// <summary>
        /// Used once, in OnInitialized, to choose the starting main item.
        /// </summary>
        private readonly IActivityViewItem _initialSelectedMainActivityViewItem;

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                RaisePropertyChanged(nameof(Text));
            }
        }

        public string TextErrorMessage
        {
            get => _textErrorMessage;
            set
            {
                _textErrorMessage = value;
                RaisePropertyChanged(nameof(TextErrorMessage));
            }
        }

        public string SubCategoryErrorMessage
        {
            get => _subCategoryErrorMessage;
            set
            {
                _subCategoryErrorMessage = value;
                RaisePropertyChanged(nameof(SubCategoryErrorMessage));
            }
        }

        public ActivityView CurrentActivityView { get; private set; }

        public IEnumerable<IActivityViewItem> MainActivityViewItems { get; private set; }

        public IActivityViewItem SelectedMainActivityViewItem
        {
            get => _selectedMainActivityViewItem;
            // Assigning null stores it but returns before any handling or notification, so the
            // subitem and the order flags keep their previous values.
            set
            {
                _selectedMainActivityViewItem = value;
                if (_selectedMainActivityViewItem == null)
                {
                    return;
                }
                HandleSelectedMainActivityChanged(_selectedMainActivityViewItem);
                RaisePropertyChanged(nameof(SelectedMainActivityViewItem));
                RaisePropertyChanged(nameof(HasSubActivityViewItems));
            }
        }

        public bool HasSubActivityViewItems => SubActivityViewItem != null && SubActivityViewItem.Any();

        /// <summary>
        /// Recomputed on every read from the current main item, keeping only subitems that are
        /// input categories; null when there is no main item or it has no subitems.
        /// </summary>
        public IEnumerable<IActivityViewItem> SubActivityViewItem => _selectedMainActivityViewItem?.SubViewItems?.Where(item => item.IsInputCategory);

        public IActivityViewItem SelectedSubActivityViewItem
        {
            get => _selectedSubActivityViewItem;
            set
            {
                _selectedSubActivityViewItem = value;
                RaisePropertyChanged(nameof(SelectedSubActivityViewItem));
                // Runs after the notification, so a null subitem gives HasAdHocOrderDefinition and
                // DoMakeOrder the value false.
                InvalidateHasAdHocOrderDefinition(_selectedSubActivityViewItem);
            }
        }

        public bool DoMakeOrder
        {
            get => _doMakeOrder;
            set
            {
                _doMakeOrder = value;
                RaisePropertyChanged(nameof(DoMakeOrder));
            }
        }

        public bool HasAdHocOrderDefinition
        {
            get => _hasAdHocOrderDefinition;
            set
            {
                _hasAdHocOrderDefinition = value;
                RaisePropertyChanged(nameof(HasAdHocOrderDefinition));
            }
        }

        public int MaxTextLength { get; private set; }

        public AddTextActivityViewModel(IActivityViewItem selectedMainActivityViewItem)
        {
            _initialSelectedMainActivityViewItem = selectedMainActivityViewItem;
        }

        protected override async Task InitializeDataAsync()
        {
            try
            {
                // Both loads run concurrently; the finally block decides from whether any main
                // items arrived, so a failed or empty load ends in the alert and closes the form.
                await Task.WhenAll(SetMaxTextLengthForOrderAync(), InitializeActivityViewAsync());
            }
            finally
            {
                if (HasMainActivityViewItems())
                {
                    Mode = ViewModelMode.View;
                }
                else
                {
                    await NavigationService.DisplayAlertAsync(
                        ResourceService.GetResource("InitializingAddTextActivityViewModelFailed_Title"),
                        ResourceService.GetResource("InitializingAddTextActivityViewModelFailed_Message"));
                    // ConfirmDiscardAsync confirms at once when there are no items, so this close
                    // shows no discard prompt.
                    await DiscardAndCloseAsync();
                }
            }
        }

        private async Task SetMaxTextLengthForOrderAync()
        {
            var maxTextLengthOfOrder = await ActivityPlanRepository.Instance.GetMaxTextLengthForOrderServiceCaller().ExecuteAsync();
            // A value of zero or less turns off the length check in CanSaveOrderActivity.
            MaxTextLength = (int)maxTextLengthOfOrder;
        }

        private async Task InitializeActivityViewAsync()
        {
            // Only the first of the user's nursing activity views is used; its ObjectId fetches
            // the full view whose items become the main list.
            var myNursingActivityViews = await ActivityPlanRepository.Instance.GetMyNursingActivityViewsServiceCaller().ExecuteAsync();

            var activityView = await ActivityPlanRepository.Instance
                .GetNursingActivityViewServiceCaller(myNursingActivityViews.Result.FirstOrDefault().ObjectId).ExecuteAsync();

            CurrentActivityView = activityView.Result;
            MainActivityViewItems = CurrentActivityView.ActivityViewItems;
        }

        private bool HasMainActivityViewItems()
        {
            return MainActivityViewItems != null && MainActivityViewItems.Any();
        }

        /// <summary>
        /// With nothing loaded there is nothing to lose, so discarding is confirmed directly;
        /// otherwise the user is prompted.
        /// </summary>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            if (!HasMainActivityViewItems())
            {
                return Task.FromResult(ConfirmationResult.CreateConfirmed());
            }

            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        protected override void OnInitialized()
        {
            // When a main item is already selected, the existing selections are kept and only
            // announced again to the view.
            if (SelectedMainActivityViewItem == null)
            {
                // The preselected item is matched by ObjectId, not by reference; if no item
                // matches, the first item is selected.
                if ((_initialSelectedMainActivityViewItem != null) &&
                    !_initialSelectedMainActivityViewItem.ObjectId.IsVoid)
                {
                    SelectedMainActivityViewItem =
                        MainActivityViewItems.FirstOrDefault(item =>
                            item.ObjectId == _initialSelectedMainActivityViewItem.ObjectId)
                        ?? MainActivityViewItems.FirstOrDefault();
                }
                else
                {
                    SelectedMainActivityViewItem = MainActivityViewItems.FirstOrDefault();
                }
            }
            else
            {
                RaisePropertyChanged(nameof(SelectedMainActivityViewItem));
                RaisePropertyChanged(nameof(SelectedSubActivityViewItem));
            }

            // MainActivityViewItems has a private setter that raises no notification, so the list
            // is announced here.
            RaisePropertyChanged(nameof(MainActivityViewItems));
        }

        /// <summary>
        /// The commit is cancelled when validation fails or the save fails, which leaves the form
        /// open; the plan refresh is only sent after a successful save.
        /// </summary>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (!CanSaveActivity())
            {
                e.Cancel = true;
                return;
            }

            var isSuccess = await SaveActivityAsync()
                .WithActivityIndicatorAsync(viewModel: this);
            
            e.Cancel = !isSuccess;
            if (isSuccess)
            {
                MessagingService.Send(new RefreshActivityPlanMessage(), this);
            }
        }

        private bool CanSaveActivity()
        {
            // Both messages are cleared first so stale errors vanish; the checks stop at the first
            // failure, so only one message is shown per attempt.
            TextErrorMessage = string.Empty;
            SubCategoryErrorMessage = string.Empty;

            // A main category that is not itself an input category cannot be saved without a
            // subcategory.
            if ( SelectedMainActivityViewItem.IsMainCategory &&
                 !SelectedMainActivityViewItem.IsInputCategory &&
                 SelectedSubActivityViewItem == null)
            {
                SubCategoryErrorMessage = ResourceService.GetResource("Nursing", "NoSubActivityViewItemSelectedErrorMessage");
                
                return false;
            }

            if (string.IsNullOrEmpty(Text))
            {
                TextErrorMessage = ResourceService.GetResource("Nursing", "EmptyTextErrorMessage");

                return false;
            }

            // The length limit is applied only while DoMakeOrder is set; notes are not
            // length-checked here.
            if (DoMakeOrder)
            {
                return CanSaveOrderActivity();
            }

            return true;
        }

        private bool CanSaveOrderActivity()
        {
            var textLength = Text.Length;
            var maxTextLength = MaxTextLength;

            // Example: with MaxTextLength 200 and 250 characters of text, the message is formatted
            // with 200 and 250 and saving stops.
            if (maxTextLength > 0 && textLength > maxTextLength)
            {
                TextErrorMessage = string.Format(ResourceService.GetResource("Nursing", "TooLongTextErrorMessage"), maxTextLength, textLength);

                return false;
            }

            return true;
        }
        
        private Task<bool> SaveActivityAsync()
        {
            var viewItemId = GetViewItemId();
            // No alert is shown here; the commit is simply cancelled.
            if (viewItemId == null)
            {
                return Task.FromResult(false);
            }

            // An order is made only when the selected subcategory, or else the selected main
            // category, has an ad-hoc order definition.
            if (GetHasAdHocOrderDefinition(SelectedSubActivityViewItem ?? SelectedMainActivityViewItem) && DoMakeOrder)
            {
                return AddTextOrderActivityAsync(CurrentActivityView.ObjectId, viewItemId, Text);
            }

            return AddNoteActivityAsync(CurrentActivityView.ObjectId, viewItemId, Text);
        }

        /// <summary>
        /// Picks the subitem when a main category has one selected, otherwise the main item if it
        /// is an input category, else null; a main category with no subitem and no input flag is
        /// already rejected by CanSaveActivity.
        /// </summary>
        private PlatformServices.Shared.Protocol.HiXObjectReference GetViewItemId()
        {
            if (SelectedMainActivityViewItem.IsMainCategory && SelectedSubActivityViewItem != null)
            {
                return SelectedSubActivityViewItem.ObjectId;
            }

            if (SelectedMainActivityViewItem.IsInputCategory)
            {
                return SelectedMainActivityViewItem.ObjectId;
            }

            return null;
        }

        private async Task<bool> AddNoteActivityAsync(PlatformServices.Shared.Protocol.HiXObjectReference selectedViewId, PlatformServices.Shared.Protocol.HiXObjectReference viewItemId, string text)
        {
            // The activity is stamped with the device's local time at the moment of saving.
            var result = await ActivityPlanRepository.Instance.GetAddNoteActivityServiceCaller(selectedViewId, viewItemId, text, DateTime.Now).ExecuteAsync();
            return await ValidateServiceCallResultAsync(result);
        }

        private async Task<bool> AddTextOrderActivityAsync(PlatformServices.Shared.Protocol.HiXObjectReference selectedViewId, PlatformServices.Shared.Protocol.HiXObjectReference viewItemId, string text)
        {
            var result = await ActivityPlanRepository.Instance.GetAddTextOrderActivityServiceCaller(selectedViewId, viewItemId, text, DateTime.Now).ExecuteAsync();
            return await ValidateServiceCallResultAsync(result);
        }

        private async Task<bool> ValidateServiceCallResultAsync(ServiceCallResult<IActivity> serviceCallResult)
        {
            // A call counts as successful only if it executed and returned an activity; otherwise
            // a generic alert with an empty title is shown and false is returned.
            if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
            {
                return true;
            }

            await NavigationService.DisplayAlertAsync(string.Empty, ResourceService.GetResource("Nursing", "AddActivityFailed_Message"));
            return false;
        }
        
        private void HandleSelectedMainActivityChanged(IActivityViewItem selectedMainActivityViewItem)
        {
            // A non-input main category gets its first input subitem (null if none), and that
            // setter recomputes the order flags from the subitem.
            if (selectedMainActivityViewItem.IsMainCategory && !selectedMainActivityViewItem.IsInputCategory)
            {
                SelectedSubActivityViewItem = SubActivityViewItem.FirstOrDefault();
                RaisePropertyChanged(nameof(SubActivityViewItem));
                return;
            }

            SelectedSubActivityViewItem = null;
            // Must follow clearing the subitem, whose setter has just set the flags from null to
            // false; this call replaces them with the main item's values.
            InvalidateHasAdHocOrderDefinition(_selectedMainActivityViewItem);
        }

        private void InvalidateHasAdHocOrderDefinition(IActivityViewItem activityViewItem)
        {
            HasAdHocOrderDefinition = GetHasAdHocOrderDefinition(activityViewItem);
            // DoMakeOrder is forced to match, so an order is offered by default whenever a
            // definition exists.
            DoMakeOrder = HasAdHocOrderDefinition;
        }

        private bool GetHasAdHocOrderDefinition(IActivityViewItem activityViewItem)
        {
            return activityViewItem != null && activityViewItem.HasAdHocOrderDefinition;
        }
    }
}
