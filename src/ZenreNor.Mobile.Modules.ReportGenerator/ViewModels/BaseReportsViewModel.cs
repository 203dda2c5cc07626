using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	/// <summary>
	/// Represents a viewmodel for report items.
	/// </summary>
	public class BaseReportsViewmodel : CollectionViewModel<Models.Report>,
		ISupportsDataProvider
	{
		private IServiceCaller _resultServiceCaller;
		private object _selectedItem;
		private ICommand _showReportCommand;
		private readonly bool _isPatientSelection;

		/// <summary>
		/// Get or set the serviceCaller holding the results
		/// </summary>
		public IServiceCaller ResultServiceCaller
		{
			get => _resultServiceCaller;
			set
			{
				_resultServiceCaller = value;
				RaisePropertyChanged(nameof(ResultServiceCaller));
			}
		}

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		public new object SelectedItem
		{
			get => _selectedItem;
			set
			{
				_selectedItem = value;
				RaisePropertyChanged(nameof(SelectedItem));
			}
		}

		/// <summary>
		/// Gets or set the show report command.
		/// </summary>
		public ICommand ShowReportCommand
		{
			get => _showReportCommand;
			set
			{
				_showReportCommand = value;
				// The show command doubles as the collection's selection command, so selecting a
				// row runs the same action as invoking the command.
				SelectionCommand = value;
				RaisePropertyChanged(nameof(ShowReportCommand));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseReportsViewmodel"/> class.
		/// </summary>
		/// <param name="resultServiceCaller">the serviceCaller holding the reports</param>
		/// <param name="isPatientSelection">identifies if this viewmodel is used for patient selection</param>
		public BaseReportsViewmodel(IServiceCaller resultServiceCaller, bool isPatientSelection)
			: this(isPatientSelection)
		{
			ResultServiceCaller = resultServiceCaller;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseReportsViewmodel"/> class.
		/// </summary>
		public BaseReportsViewmodel(bool isPatientSelection)
		{
			// The flag is only read when the reports are fetched from the work context, and it
			// picks patient selection or single patient.
			_isPatientSelection = isPatientSelection;
			IsGrouped = false;
			IsSearchBarEnabled = false;
			SelectionMode = CollectionViewSelectionMode.Single;
		}

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		/// <inheritdoc />
		public Task<DataProvider> RetrieveDataProviderAsync()
		{

			// When no caller was supplied, reports are fetched from the work context on first
			// retrieval and the caller is kept, so later retrievals reuse it instead of fetching
			// again.
			if (ResultServiceCaller == null)
			{
				var serviceCaller = RepositoryService
					.GetRepository<IReportRepository>()
					.GetReportsFromWorkContext<IReport, Models.Report>(_isPatientSelection);
				// The call is not awaited; the provider reports progress through the caller's
				// status, so the list can show loading while results arrive.
				serviceCaller.ExecuteAsync();
				ResultServiceCaller = serviceCaller;
			}
			return Task.FromResult(
				DataProvider.CreateWithServiceCallerStatus(ResultServiceCaller));
		}
	}
}
