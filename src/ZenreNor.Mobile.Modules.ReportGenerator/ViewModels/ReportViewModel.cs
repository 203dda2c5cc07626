using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	/// <summary>
	///     A <see cref="ViewModel" /> for the selection of a report and the display of its report results.
	/// </summary>
	public class ReportViewModel : ViewModel, ISupportsDataProvider
	{
		/// <summary>
		/// The way the report is executed.
		/// </summary>
		protected ReportExecutionType ExecutionType;

		private bool _showReadOnlyPage;
		private IReport _report;
		private string _pageSubId;
		private string _filterViewTitle;
		private IEnumerable<FilterGroup> _filter;
		private Dictionary<string, string> _captions;
		private ICommand _selectedReportResultCommand;

		/// <summary>
		/// Object containing metadata used for constructing a <see cref="ReportViewModel"/>
		/// </summary>
		protected ObjectModel ParameterObject { get; }

		/// <summary>
		/// Dictionary containing values which can be used for filtering, filtering applies to the <see cref="ReportResults"/> of the overridden implementation of <see cref="GetDataProvider"/> 
		/// </summary>
		protected Dictionary<string, PostValue> FilterValues { get; private set; }

		/// <summary>
		/// Specifies if the <see cref="ReportResultsPage"/> should be in readonly mode.
		/// </summary>
		public bool ShowReadOnlyPage
		{
			get => _showReadOnlyPage;
			set
			{
				_showReadOnlyPage = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		///     The report for which the results are being shown.
		/// </summary>
		public IReport Report
		{
			get => _report;
			set
			{
				_report = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		///     The subid of the report, this is used to 'filter' different instances of the same class because all platforms share subids.
		/// </summary>
		public string PageSubId
		{
			get => _pageSubId;
			set
			{
				_pageSubId = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The title of the <see cref="IFilterPage"/>
		/// </summary>
		public string FilterViewTitle
		{
			get => _filterViewTitle;
			set
			{
				_filterViewTitle = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The <see cref="FilterGroup"/>'s used to show/hide PostValues in the website.
		/// </summary>
		public IEnumerable<FilterGroup> Filter
		{
			get => _filter;
			set
			{
				_filter = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// A <see cref="Dictionary{TKey, TValue}"/> containing key-value pairs of translated strings ("captions") to show in the mobile apps.
		/// </summary>
		public Dictionary<string, string> Captions
		{
			get => _captions;
			set
			{
				_captions = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// An <see cref="ICommand"/> to execute when a user selects an item from the <see cref="ReportResultsPage"/>
		/// </summary>
		public ICommand SelectedReportResultCommand
		{
			get => _selectedReportResultCommand;
			set
			{
				_selectedReportResultCommand = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Creates new instance of <see cref="ReportViewModel"/> with a passed report and no parameters.
		/// </summary>
		/// <param name="report">Specifies the report that is shown by the <see cref="ReportViewModel"/></param>
		public ReportViewModel(IReport report) : this(report, null)
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="ReportViewModel"/> with a passed report and "metadata"
		/// </summary>
		/// <param name="report">Specifies the report that is shown by the <see cref="ReportViewModel"/></param>
		/// <param name="parameterObject">A <see cref="ObjectModel"/> containing metadata used for loading a <see cref="Report"/></param>
		public ReportViewModel(IReport report, ObjectModel parameterObject) : this(report, parameterObject, false)
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="ReportViewModel"/> with a passed report and "metadata"
		/// </summary>
		/// <param name="report">Specifies the report that is shown by the <see cref="ReportViewModel"/></param>
		/// <param name="parameterObject">A <see cref="ObjectModel"/> containing metadata used for loading a <see cref="Report"/></param>
		/// <param name="showReadonlyPage">Specifies if <see cref="ReportResultsPage"/> should show the report results using <see cref="ReportResultsReadOnlyPage"/> or <see cref="ReportResultsEditablePage"/></param>
		public ReportViewModel(IReport report, ObjectModel parameterObject, bool showReadonlyPage) : base()
		{
			Report = report;
			ParameterObject = parameterObject;

			// Interactive is the default; GetReport, InitFilter, GetMobileCaptionsAsync and
			// NavigateToDetails all read ExecutionType, and only Print sets the flag passed to the
			// detail view.
			ExecutionType = ReportExecutionType.Interactive;
			// Starts empty, so a data provider built before any filter is applied requests results
			// with no filter values.
			FilterValues = new Dictionary<string, PostValue>();

			ShowReadOnlyPage = showReadonlyPage;
			// GetSelectedReportResultCommand is virtual and runs during base construction, so an
			// override runs before the derived constructor body and cannot rely on fields that
			// body sets.
			SelectedReportResultCommand = GetSelectedReportResultCommand();
			// The constructor reads report.ObjectId here, so a null report fails at construction
			// rather than later.
			PageSubId = $"{report.ObjectId.ObjectIds}";
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();

			// if the report (which is passed to the constructor) is missing Executable/HasUserReportValues/Remarks we load the report again from the middleware
			if (!(Report as Report).HasAllExecutionData)
			{
				// The reload uses the id of the report already held, and the service result may be
				// null.
				Report = await GetReport(Report.ObjectId.ObjectIds[0]);
			}

			// if after loading the Report is still not initialized, this means something went wrong.
			if (Report != null)
			{
				FilterViewTitle = Report.Description;
				Filter = await InitFilter();
				Captions = await GetMobileCaptionsAsync();
			}
		}

		/// <summary>
		/// Initializes a filter for this instance of <see cref="ReportViewModel"/>, this filter is used to filter on <see cref="PostValue"/>
		/// </summary>
		/// <returns>A <see cref="IEnumerable{FilterGroup}"/> containing one or more <see cref="FilterGroup"/>'s. This enumerable can be empty if there aren't any filters available.</returns>
		protected virtual Task<IEnumerable<FilterGroup>> InitFilter()
		{
			// A null ParameterObject passes a null object id, so filters are built without a
			// parameter object.
			return ReportFilter.InitFiltersAsync(Report, ParameterObject?.ObjectId, ExecutionType);
		}

		/// <summary>
		/// Retrieves a <see cref="IReport"/> from the middleware
		/// </summary>
		/// <param name="reportId">Id of the <see cref="Report"/></param>
		/// <returns>A (nullable) <see cref="IReport"/></returns>
		private async Task<IReport> GetReport(string reportId)
		{
			var serviceCallResult = await RepositoryService.GetRepository<IReportRepository>().GetReportByExecutionType(reportId, ExecutionType).ExecuteAsync();
			return serviceCallResult.Result;
		}

		/// <summary>
		/// Retrieves a <see cref="Dictionary{String,String}"/> with mobile captions.
		/// </summary>
		private async Task<Dictionary<string, string>> GetMobileCaptionsAsync()
		{
			var captions = new Dictionary<string, string>();
			var serviceCallResult = await RepositoryService.GetRepository<IReportRepository>().GetReportResultFields(Report, ExecutionType).ExecuteAsync();
			// A null service result or null payload both lead to an empty dictionary.
			var captionsDictionary = serviceCallResult?.Result;

			if (captionsDictionary != null)
			{
				foreach (var caption in captionsDictionary)
				{
					// Dictionary.Add throws ArgumentException if a key repeats.
					captions.Add(caption.Key, caption.Value);
				}
			}

			// Never null, so NavigateToDetails always passes a dictionary, possibly empty.
			return captions;
		}

		/// <summary>
		/// Generates a <see cref="Report"/> for a collection of <see cref="IFilter"/>
		/// </summary>
		private void GenerateReport(IEnumerable<IFilter> filterValues)
		{
			// FilterValues is replaced before the data reload because GetDataProvider reads it.
			FilterValues = ReportFilter.GetFilterValues(Report, filterValues);
			// Not awaited, so GenerateReport returns before the reload finishes.
			RetrieveDataAsync();
		}

		/// <inheritdoc />
		public override async Task ApplyFilterAsync(System.Collections.Generic.List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
		{
			// Only reports with user report values regenerate results; the base handling runs in
			// both cases.
			if (Report.HasUserReportValues)
			{
				var filters = allFilters.ToList();
				GenerateReport(filters);
			}
			await base.ApplyFilterAsync(changedFilters, allFilters, set);
		}

		/// <summary>
		/// Creates a async <see cref="ICommand"/> which is used when a user selects a ReportResult from the <see cref="ReportResultsPage"/>
		/// </summary>
		protected virtual ICommand GetSelectedReportResultCommand()
		{
			return new AsyncCommand(async selectedResult =>
			{
				// The command parameter must be an ObjectModel; any other type throws
				// InvalidCastException.
				await NavigateToDetails((ObjectModel)selectedResult);
			});
		}

		/// <summary>
		/// Translates the result of a <see cref="SelectedReportResultCommand"/> Execute method to a <see cref="IMacallanAction"/> and executes it
		/// </summary>
		/// <param name="selectedResult">The result as received from the <see cref="SelectedReportResultCommand"/></param>
		/// <returns>an awaitable <see cref="Task"/></returns>
		private async Task NavigateToDetails(ObjectModel selectedResult)
		{
			// The action receives its arguments by position: the selected result, the captions,
			// then true only for Print execution.
			await ActionLinkFactory.Create("ReportGenerator/ShowReportDetailView",
				new object[] { selectedResult, Captions, ExecutionType == ReportExecutionType.Print }).ExecuteAsync();
		}

		/// <inheritdoc />
		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// A new provider is built on each call, so it uses the FilterValues current at that
			// moment.
			return Task.FromResult(GetDataProvider());
		}

		/// <summary>
		/// Gets a <see cref="DataProvider"/> which is used to retrieve (result) data
		/// </summary>
		/// <returns>A <see cref="DataProvider"/> capable of executing an <see cref="IReportRepository.GetReportResults{T,K}"/> </returns>
		protected virtual DataProvider GetDataProvider()
		{
			return DataProvider.CreateWithServiceCallerStatus(RepositoryService.GetRepository<IReportRepository>().GetReportResults<IObjectModel, ObjectModel>(Report, ParameterObject, FilterValues).AsPager());
		}

		/// <inheritdoc />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			// This view model is its only data provider.
			yield return this;
		}
	}
}
