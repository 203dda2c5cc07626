using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
	/// <summary>
	/// Edits the nursing report items of the shift of a selected report item, grouped per problem
	/// registration; the view scrolls to the group of the selected item.
	/// </summary>
	public class EditNursingReportShiftViewModel : CollectionViewModel<object>
	{
		/// <summary>
		/// Gets the report item the view was opened for.
		/// </summary>
		public BaseReportHolder SelectedBaseReportHolder { get; }

		/// <summary>
		/// Gets the data provider of the shift's grouped report items.
		/// </summary>
		public EditReportShiftDataProvider EditReportShiftDataProvider { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="EditNursingReportShiftViewModel"/> class.
		/// </summary>
		/// <param name="baseReportHolder">The selected report item; its shift is the one edited.</param>
		/// <param name="careInstanceType">The care instance type to filter on, or null.</param>
		public EditNursingReportShiftViewModel(BaseReportHolder baseReportHolder, IObjectModel careInstanceType)
		{
			IsGrouped = true;
			SelectedBaseReportHolder = baseReportHolder;
			EditReportShiftDataProvider = new EditReportShiftDataProvider(baseReportHolder.ShiftDateTime, careInstanceType);
			Mode = ViewModelMode.Edit;
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			await EditReportShiftDataProvider.InitializeAsync();
		}

		/// <summary>
		/// Saves the changed report items, then asks the report lists to refresh.
		/// </summary>
		protected override async Task CommitAsync(CommitViewModelEventArgs e)
		{
			await EditReportShiftDataProvider.SaveReportItemsAsync().WithActivityIndicatorAsync(this);
			MessagingService.Send(new RefreshNursingReportsMessage(), this);
		}

		/// <inheritdoc />
		protected override object DetermineDiscardResult()
		{
			return false;
		}

		/// <inheritdoc />
		protected override object DetermineCommitResult()
		{
			return true;
		}

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return EditReportShiftDataProvider;
		}
	}
}
