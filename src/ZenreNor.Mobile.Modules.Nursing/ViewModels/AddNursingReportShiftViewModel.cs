/*
 * Edit-mode screen for adding nursing report entries for a shift. All of its data comes from one
 * EditReportShiftDataProvider created with the current time. Committing saves the items and then
 * broadcasts a refresh message for nursing reports.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Utilities;




namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
	public class AddNursingReportShiftViewModel : CollectionViewModel<object>
	{
		public EditReportShiftDataProvider EditReportShiftDataProvider { get; }

		public AddNursingReportShiftViewModel()
		{
			IsGrouped = true;
			EditReportShiftDataProvider = new EditReportShiftDataProvider(System.DateTime.Now);
			Mode = ViewModelMode.Edit;
		}

		protected override async Task InitializeDataAsync()
		{
			// Base initialization runs first, then the provider loads its own data.
			await base.InitializeDataAsync();
			await EditReportShiftDataProvider.InitializeAsync();
		}

		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			// The refresh message is sent only after the save completes; if the save throws,
			// nothing is broadcast.
			await EditReportShiftDataProvider.SaveReportItemsAsync().WithActivityIndicatorAsync(this);
			MessagingService.Send(new RefreshNursingReportsMessage(), this);
		}

		protected override object DetermineDiscardResult()
		{
			// A result of false on discard and true on commit lets the caller tell whether
			// anything was saved.
			return false;
		}

		protected override object DetermineCommitResult()
		{
			return true;
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return EditReportShiftDataProvider;
		}
	}
}
