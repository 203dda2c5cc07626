/*
 * Presents the messages as a grouped list with two modes. In single selection, tapping a message
 * prepares it and opens its attachment view behind a patient authorization check, then marks it
 * read. The toggle command switches to multi-selection, where taps only refresh the bulk button
 * label and the bulk command approves or unapproves all selected messages after a confirmation
 * dialog. The view model is its own data provider: the handler supplies the service caller and
 * groups the results, and applying filters pushes them into the handler before retrieving again.
 * Approve and follow-up actions raised on list items arrive as messages and are forwarded to the
 * handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.WhatsNew.Messages;
using ZenreNor.Mobile.Modules.WhatsNew.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.WhatsNew.ViewModels
{
    public class WhatsNewViewModel : CollectionViewModel<WhatsNewMessage>, ISupportsDataProvider
    {
	    private const string _resourceNameSelected = "WhatsNew_SelectCommandText";
	    private const string _resourceNameCancel = "WhatsNew_CancelCommandText";
	    private const string _resourceNameNoSelectedMessagesMessage = "WhatsNew_Approve_Selected_No_Messages";
	    private const string _resourceNameMessageAnswerYes = "WhatsNew_Approve_Selected_Messages_Answer_Yes";
	    private const string _resourceNameMessageAnswerNo = "WhatsNew_Approve_Selected_Messages_Answer_No";
	    private const string _resourceNameApproveSelectedText =  "WhatsNew_ApproveSelectedCommandText";
	    private const string _resourceNameApproveSelectedMessagesTitle = "WhatsNew_Approve_Selected_Messages_Title";
	    private const string _resourceNameApproveSelectedMessagesMessage = "WhatsNew_Approve_Selected_Messages_Message";
	    private const string _resourceNameUnapproveSelectedText =  "WhatsNew_UnapproveSelectedCommandText";
	    private const string _resourceNameUnapproveSelectedMessagesTitle = "WhatsNew_Unapprove_Selected_Messages_Title";
	    private const string _resourceNameUnapproveSelectedMessagesMessage = "WhatsNew_Unapprove_Selected_Messages_Message";
	    private WhatsNewOverviewHandler _whatsNewOverViewHandler;

	    /// <summary>
	    /// Appended to the confirmation text; with three selected messages it yields "(3)?".
	    /// </summary>
	    private string AmountOfMessagesText => $"({SelectedCollection.Count()})?";

	    public WhatsNewOverviewHandler WhatsNewOverViewHandler
	    {
		    get => _whatsNewOverViewHandler;
		    // Unlike the other properties, replacing the handler raises no change notification.
		    set => _whatsNewOverViewHandler = value;
	    }

	    private string _toggleSelectionCommandText;
	    private string _approveSelectedText;
	    private bool _isApproveToolbarButtonVisible;
		
	    
	    public string ToggleSelectionCommandText
	    {
		    get => _toggleSelectionCommandText;
		    set
		    {
			    _toggleSelectionCommandText = value;
			    RaisePropertyChanged(nameof(ToggleSelectionCommandText));
		    }
	    }

	    public string ApproveSelectedText
	    {
		    get => _approveSelectedText;
		    set
		    {
			    _approveSelectedText = value;
			    RaisePropertyChanged(nameof(ApproveSelectedText));
		    }
	    }

	    public ICommand ToggleSelectionCommand
	    {
		    get;
		    protected set;
	    }
	    
	    public ICommand ApproveSelectedCommand
	    {
		    get;
		    protected set;
	    }
	    
	    public bool IsApproveToolbarButtonVisible
	    {
		    get => _isApproveToolbarButtonVisible;
		    set
		    {
			    _isApproveToolbarButtonVisible = value;
			    RaisePropertyChanged(nameof(IsApproveToolbarButtonVisible));
		    }
	    }
	    
	    public WhatsNewViewModel()
	    {  
		    WhatsNewOverViewHandler = new WhatsNewOverviewHandler();
		    // The list starts grouped and in single selection, showing the select label and the
		    // approve label.
		    IsGrouped = true;
		    SelectionMode = CollectionViewSelectionMode.SingleSelection;
		    ToggleSelectionCommandText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameSelected);
		    ApproveSelectedText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedText);
		    SelectionCommand = new AsyncCommand(obj => WhatsNewAttachmentCommandExecuteAsync(obj));
		    ToggleSelectionCommand = new Command(obj => ToggleSelectionModeAsync());
		    ApproveSelectedCommand = new Command(obj => ApproveSelectedCommandExecuteAsync());
		    // Approve and follow-up actions from list items reach the handler through these
		    // subscriptions, which Dispose removes.
		    MessagingService.Subscribe<ItemActionApprovedExecutedMessage>(this, async obj => await WhatsNewOverViewHandler.MarkAsApprovedCommandExecuteAsync(obj.WhatsNewMessage));
		    MessagingService.Subscribe<ItemActionFollowUpExecutedMessage>(this, async obj => await WhatsNewOverViewHandler.MarkAsFollowUpCommandExecuteAsync(obj.WhatsNewMessage));
	    }
	    
	    protected override async Task InitializeDataAsync()
	    {
		    await base.InitializeDataAsync();
		    // Filter data is initialized only after the base initialization has finished.
		    await WhatsNewOverViewHandler.Filter.InitializeFilterDataAsync();
	    }

	    private void ToggleApproveSelectedText()
	    {
		    // Any unapproved message in the selection makes the bulk action approve; a selection
		    // whose messages are all approved, or an empty selection, shows the unapprove label.
		    if (SelectedCollectionContainsUnapprovedMessages())
		    {
			    ApproveSelectedText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedText);
			    return;
		    }

		    ApproveSelectedText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameUnapproveSelectedText);
	    }

	    private async Task WhatsNewAttachmentCommandExecuteAsync(object commandParameter)
	    {
		    // In multi-selection a tap opens nothing; it only updates the bulk button label to
		    // match the current selection.
		    if (SelectionMode == CollectionViewSelectionMode.MultiSelection)
		    {
			    ToggleApproveSelectedText();
			    return;    
		    }
		    
			var whatsNewMessage = (IWhatsNewMessage)commandParameter;
			// Lab messages are initialized before the attachment view is built.
			if (whatsNewMessage.IsLabMessage)
			{
				await whatsNewMessage.InitializeAsync();
			}
			
			var applicationService = ServiceLocator.Default.GetService<IApplicationService>();
			var viewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("WhatsNew/GetWhatsNewAttachmentView", WhatsNewOverViewHandler.WhatsNewMessageServiceCaller, whatsNewMessage);
			// The message is marked as read only when ShowAuthorizedPageAsync returns true.
			if (await applicationService.ShowAuthorizedPageAsync(whatsNewMessage.Patient, viewViewModelPair))
			{
				await WhatsNewOverViewHandler.MarkWhatsNewMessageAsReadAsync(whatsNewMessage);
			}
	    }

	    private async void ApproveSelectedCommandExecuteAsync()
	    {
		    // On confirmation, ToggleApprovedStateAsync runs on the selected messages under the
		    // activity indicator, and the view then leaves multi-selection, which also clears the
		    // selection. The label resets to the approve text whether or not the user confirmed.
		    if (await DisplayConfirmationResultAsync())
		    {
			    await WhatsNewOverViewHandler.ToggleApprovedStateAsync(SelectedCollection.Cast<WhatsNewMessage>()).WithActivityIndicatorAsync(this);
			    await ToggleSelectionModeAsync();
		    }

		    ApproveSelectedText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedText);
	    }

	    private async Task<bool> DisplayConfirmationResultAsync()
	    {
		    // With nothing selected, the alert passes null as the accept text and offers only the
		    // no answer.
		    if (!SelectedCollection.Any())
		    {
			    return await NavigationService.DisplayAlertAsync(WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedMessagesTitle), WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameNoSelectedMessagesMessage), null,
				    WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameMessageAnswerNo));
		    }

		    // The dialog mirrors the label: approve wording when any selected message is
		    // unapproved, unapprove wording otherwise, each followed by the selection count.
		    if (SelectedCollectionContainsUnapprovedMessages())
		    {
			    return await NavigationService.DisplayAlertAsync(WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedMessagesTitle),
				    WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameApproveSelectedMessagesMessage) + AmountOfMessagesText, WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameMessageAnswerYes), WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameMessageAnswerNo));
		    }

		    return await NavigationService.DisplayAlertAsync(WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameUnapproveSelectedMessagesTitle),
			    WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameUnapproveSelectedMessagesMessage) + AmountOfMessagesText, WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameMessageAnswerYes), WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameMessageAnswerNo));
	    }

	    private bool SelectedCollectionContainsUnapprovedMessages()
	    {
		    // Cast requires every selected item to be a WhatsNewMessage.
		    return SelectedCollection.Cast<WhatsNewMessage>().ToList().Any(message => !(message.Approved));
	    }
	    
	    private Task ToggleSelectionModeAsync()
	    {
		    // Entering multi-selection shows the bulk button, switches the label to cancel and
		    // retrieves the data again. Leaving hides the button, clears the selection and
		    // restores the select label without retrieving.
		    if (SelectionMode == CollectionViewSelectionMode.SingleSelection)
		    {
			    IsApproveToolbarButtonVisible = true;
			    SelectionMode = CollectionViewSelectionMode.MultiSelection;
			    ToggleSelectionCommandText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameCancel);
			    return RetrieveDataAsync();
		    }

		    IsApproveToolbarButtonVisible = false;
		    SelectedCollection.Clear();
		    SelectionMode = CollectionViewSelectionMode.SingleSelection;
		    ToggleSelectionCommandText = WhatsNewOverViewHandler.GetWhatsNewResourceText(_resourceNameSelected);
		    return Task.CompletedTask;
	    }
	    
	    public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
	    {
		    await base.ApplyFilterAsync(changedFilters, allFilters, set);
		    // The handler receives the complete filter list, not only the changed filters, before
		    // data is retrieved through the base implementation.
		    WhatsNewOverViewHandler.Filter.SetFilterValue(allFilters.ToList());
		    await base.RetrieveDataAsync();
	    }

	    protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its only data provider, so retrieval goes through
            // RetrieveDataProviderAsync.
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
	        // When the handler cannot retrieve messages, a canceled provider is returned and no
	        // service caller is set up.
	        if (!WhatsNewOverViewHandler.CanRetrieveMyMessages())
	        {
		        return Task.FromResult(DataProvider.CreateWithCanceledStatus());
	        }

	        WhatsNewOverViewHandler.SetWhatsNewMessageServiceCaller();
	        SetCallingContext(WhatsNewOverViewHandler.WhatsNewMessageServiceCaller);
	        // Results are grouped by the handler; a result that is not an IEnumerable of
	        // IObjectModel reaches it as null through the as cast.
	        return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(WhatsNewOverViewHandler.WhatsNewMessageServiceCaller, arg => WhatsNewOverViewHandler.CreateGroupedWhatsNewMessages(arg as IEnumerable<IObjectModel>)));
        }
        
        protected override void Dispose()
		{
			MessagingService.Unsubscribe<ItemActionApprovedExecutedMessage>(this);
			MessagingService.Unsubscribe<ItemActionFollowUpExecutedMessage>(this);

			base.Dispose();
		}
    }
}
