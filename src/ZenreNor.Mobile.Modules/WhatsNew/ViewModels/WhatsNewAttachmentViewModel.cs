/*
 * Drives a detail view that pages through messages one at a time. A handler owns the message
 * holders for the previous, current and next slots, and the pager whose data source fills them.
 * Moving the bound index to a neighbouring slot loads that slot and broadcasts it in a
 * WhatsNewAttachmentChangedMessage. Handling that message checks the patient, reloads page data,
 * makes the message current and snaps the bound index back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.WhatsNew.Messages;
using ZenreNor.Mobile.Modules.WhatsNew.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.ViewModels
{
	/// <summary>
	/// View model for viewing details of a WhatsNewMessage
	/// </summary>
	public class WhatsNewAttachmentViewModel : ViewModel
	{
		private WhatsNewAttachmentViewHandler _whatsNewAttachmentViewHandler;

		public WhatsNewAttachmentViewHandler WhatsNewAttachmentViewHandler
		{
			get => _whatsNewAttachmentViewHandler;
			private set
			{
				_whatsNewAttachmentViewHandler = value;
				RaisePropertyChanged(nameof(WhatsNewAttachmentViewHandler));
			}
		}

		public int SelectedIndex
		{
			get => WhatsNewAttachmentViewHandler.CurrentWhatsNewMessageIndex;

			set => OnSelectedIndexChanged(value);
		}

		public ICommand MarkAsApprovedCommand
		{
			get;
			protected set;
		}

		public ICommand MarkAsFollowUpCommand
		{
			get;
			protected set;
		}

		public ICommand NavigateToPatientCommand
		{
			get;
			protected set;
		}

		public WhatsNewAttachmentViewModel(IPager<IEnumerable<IWhatsNewMessage>> whatsNewMessagesServicecaller, IWhatsNewMessage whatsNewMessage)
		{
			WhatsNewAttachmentViewHandler = new WhatsNewAttachmentViewHandler(whatsNewMessage, whatsNewMessagesServicecaller);
			// Seeds the holder at the current index with the opened message, so that
			// initialization and the patient command, which read the current holder, have a
			// message from the start.
			WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.CurrentWhatsNewMessageIndex] = new WhatsNewMessageHolder(whatsNewMessage);
			MessagingService.Subscribe<WhatsNewAttachmentChangedMessage>(this, async obj =>
			{
				await UpdateDataAsync(obj.WhatsNewMessageHolder);
			});
			MarkAsApprovedCommand = new AsyncCommand(obj => _whatsNewAttachmentViewHandler.ApproveCommandAync());
			MarkAsFollowUpCommand = new AsyncCommand(obj => _whatsNewAttachmentViewHandler.FollowUpCommandAync());
			// The message is read from the current holder when the command runs, so it follows
			// paging; the can-execute delegate always allows it.
			NavigateToPatientCommand = new AsyncCommand(obj => NavigateToPatientInfoAsync(_whatsNewAttachmentViewHandler.CurrentWhatsnewMessageHolder.WhatsNewMessage), obj => true);
		}

		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			// The list position and strings are set first; message initialization and fetching
			// more messages then run concurrently.
			WhatsNewAttachmentViewHandler.CurrentListItemIndex = WhatsNewAttachmentViewHandler.GetIndexWhatsNewMessage(WhatsNewAttachmentViewHandler.CurrentWhatsnewMessageHolder.WhatsNewMessage);
			WhatsNewAttachmentViewHandler.RaiseApprovedAndFollowUpString();
			await Task.WhenAll(InitializeWhatsNewMessageAsync(), WhatsNewAttachmentViewHandler.TryRetrieveMoreWhatsNewMessagesAsync());
		}

		private Task InitializeWhatsNewMessageAsync()
		{
			// Lab messages initialize themselves; any other message only gets its description set
			// by the handler.
			if (WhatsNewAttachmentViewHandler.CurrentWhatsnewMessageHolder.WhatsNewMessage.IsLabMessage)
			{
				return WhatsNewAttachmentViewHandler.CurrentWhatsnewMessageHolder.WhatsNewMessage.InitializeAsync();
			}

			return WhatsNewAttachmentViewHandler.SetDescriptionAsync(WhatsNewAttachmentViewHandler.CurrentWhatsnewMessageHolder.WhatsNewMessage);
		}

		private void OnSelectedIndexChanged(int selectedIndex)
		{
			// The setter stores nothing, so returning early on an unchanged index is what lets
			// ResetSelectedIndex assign the current index without triggering another load.
			if (SelectedIndex == selectedIndex)
			{
				return;
			}

			// For example, with the previous slot at index 0, selecting 0 loads the item at
			// GetPreviousIndex into that slot and broadcasts it; indices other than the two
			// neighbours are ignored.
			if (selectedIndex == WhatsNewAttachmentViewHandler.PreviousWhatsNewMessageIndex)
			{
				WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.PreviousWhatsNewMessageIndex].WhatsNewMessage = (IWhatsNewMessage) WhatsNewAttachmentViewHandler.WhatsNewMessageServiceCaller.DataSource[WhatsNewAttachmentViewHandler.GetPreviousIndex()];
				MessagingService.Send(new WhatsNewAttachmentChangedMessage(WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.PreviousWhatsNewMessageIndex]), this);
			}
			else if (selectedIndex == WhatsNewAttachmentViewHandler.NextWhatsNewMessageIndex)
			{
				WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.NextWhatsNewMessageIndex].WhatsNewMessage = (IWhatsNewMessage) WhatsNewAttachmentViewHandler.WhatsNewMessageServiceCaller.DataSource[WhatsNewAttachmentViewHandler.GetNextIndex()];
				MessagingService.Send(new WhatsNewAttachmentChangedMessage(WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.NextWhatsNewMessageIndex]), this);
			}
		}

		private async Task UpdateDataAsync(IWhatsNewMessageHolder whatsNewMessageHolder)
		{
			// If the patient update reports false, the view is discarded and closed instead of
			// showing the message.
			if (await WhatsNewAttachmentViewHandler.UpdatePatientAsync(whatsNewMessageHolder.WhatsNewMessage))
			{
				await WhatsNewAttachmentViewHandler.UpdatePageDataAsync(whatsNewMessageHolder.WhatsNewMessage).WithActivityIndicatorAsync(this);
				// The message becomes current only after page data has loaded; the bound index and
				// strings are refreshed afterwards.
				WhatsNewAttachmentViewHandler.WhatsNewMessageHolders[WhatsNewAttachmentViewHandler.CurrentWhatsNewMessageIndex].WhatsNewMessage = whatsNewMessageHolder.WhatsNewMessage;
				ResetSelectedIndex();
				WhatsNewAttachmentViewHandler.RaiseApprovedAndFollowUpString();
			}
			else
			{
				await DiscardAndCloseAsync();
			}
		}

		public void ResetSelectedIndex()
		{
			// Assigning the current index hits the early return, so only the explicit notification
			// moves the view back to the current item.
			SelectedIndex = WhatsNewAttachmentViewHandler.CurrentWhatsNewMessageIndex;
			RaisePropertyChanged(nameof(SelectedIndex));
		}

		private async Task NavigateToPatientInfoAsync(IWhatsNewMessage whatsNewMessage)
		{
			var navigationService = NavigationService;
			var applicationService = ServiceLocator.Default.GetService<IApplicationService>();
			var page = await applicationService.GetDefaultPageAsync(whatsNewMessage.Patient);
			await navigationService.PushModalAsync(page, true);
		}

		protected override void Dispose()
		{
			MessagingService.Unsubscribe<WhatsNewAttachmentChangedMessage>(this);
			base.Dispose();
		}

		protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
		{
			// Patient authorization is cleared before the base discard runs.
			await ServiceLocator.Default.GetService<Core.Services.Interface.IPatientAuthorizationService>().ClearAuthorizationAsync();
			await base.DiscardAsync(e);
		}
	}
}
