/*
 * Shows the details of one workspace patient's items, one per tab. The handler keeps the item list
 * and the current index. Changing the tab sends a WorkspaceItemChangedMessage, and the
 * subscription set up in the constructor loads that item's details. Disposing unsubscribes, and
 * discarding clears patient authorization.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Classes;
using ZenreNor.Mobile.Modules.Dossier.Messages;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels.Workspace
{
	public class WorkspaceItemDetailViewModel : Core.Mvvm.ViewModel
	{
		private readonly WorkspacePatient _workspacePatient;

		public WorkspaceItemDetailViewHandler WorkspaceItemDetailViewHandler { get; }

		public int TabIndex
		{
			get { return WorkspaceItemDetailViewHandler.CurrentListItemIndex; }
			// Setting goes through OnSelectedIndexChanged, so a new index also sends the message
			// that loads details.
			set { OnSelectedIndexChanged(value); }
		}

		public AsyncCommand NavigateToPatientCommand { get; } 

		public WorkspaceItemDetailViewModel(WorkspacePatient workspacePatient)
		{
			WorkspaceItemDetailViewHandler = new WorkspaceItemDetailViewHandler(workspacePatient);
			MessagingService.Subscribe<WorkspaceItemChangedMessage>(this, async obj => await UpdateDataAsync(obj.WorkspaceItemHolder));

			NavigateToPatientCommand = new AsyncCommand(obj => NavigateToPatientInfoAsync(), obj=> true);
			_workspacePatient = workspacePatient;
		}

		protected override async Task InitializeDataAsync()
		{
			await WorkspaceItemDetailViewHandler.InitializeWorkspaceItemHoldersAsync();

			// Index 0 is set after the holders load, so the details fetched next belong to the
			// first item.
			WorkspaceItemDetailViewHandler.CurrentListItemIndex = 0;

			await InitializeWorkspaceItemAsync();
		}

		private async Task NavigateToPatientInfoAsync()
		{
			var view = NavigationService;
			var defaultPageAsync = await ServiceLocator.Default.GetService<IApplicationService>().GetDefaultPageAsync(_workspacePatient.Patient);

            await view.PushModalAsync(defaultPageAsync, true);
        }

		private async Task InitializeWorkspaceItemAsync()
		{
			await WorkspaceItemDetailViewHandler.GetWorkspaceItemDetailsAsync(WorkspaceItemDetailViewHandler.CurrentWorkspaceItemHolder.WorkspaceItem);
		}

		private void OnSelectedIndexChanged(int selectedIndex)
		{
			// Reselecting the current tab does nothing, which avoids a repeated detail load.
			if (TabIndex == selectedIndex)
			{
				return;
			}
			WorkspaceItemDetailViewHandler.CurrentListItemIndex = selectedIndex;

			// Details are not fetched here; they are loaded by the handler of
			// WorkspaceItemChangedMessage.
			MessagingService.Send(new WorkspaceItemChangedMessage(WorkspaceItemDetailViewHandler.WorkspaceItemHolders[selectedIndex]), this);
		}

		private async Task UpdateDataAsync(WorkspaceItemHolder workspaceItemHolder)
		{
			await WorkspaceItemDetailViewHandler.GetWorkspaceItemDetailsAsync(workspaceItemHolder.WorkspaceItem);
		}

		protected override void Dispose()
		{
			// Unsubscribing before base disposal stops further messages from reaching this
			// instance.
			MessagingService.Unsubscribe<WorkspaceItemChangedMessage>(this);
			base.Dispose();
		}

		protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
		{
			// Patient authorization is cleared before the base discard runs.
			await ServiceLocator.Default.GetService<IPatientAuthorizationService>().ClearAuthorizationAsync();
			await base.DiscardAsync(e);
		}
	}
}
