/*
 * Shared base for MDC registration list screens: filter data is loaded first, a filter is built
 * from it, and only then can a data provider for the list be produced. Subclasses supply the two
 * service callers, how the filter is built and what selecting a registration does.
 * InitializeDataAsync runs the base initialization and then SetFilterAsync, while ApplyFilterAsync
 * pushes changed values into Filter and reloads.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.Models.Filter;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.MDC.ViewModels
{
	public abstract class MdcBaseOverviewViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
	{
		protected MdcRegistrationFilter _filter;
		protected MdcRegistrationFilterData _filterData;

		public MdcRegistrationFilter Filter
		{
			get => _filter;
			set
			{
				_filter = value;
				RaisePropertyChanged(nameof(Filter));
			}
		}

		public MdcRegistrationFilterData FilterData
		{
			get => _filterData;
			set
			{
				_filterData = value;
				RaisePropertyChanged(nameof(FilterData));
			}
		}

		protected abstract IServiceCaller<MdcRegistrationFilterData> GetMdcRegistrationFilterDataServiceCaller();

		protected abstract IServiceCaller GetMdcRegistrationsServiceCaller();

		protected abstract void InitializeFilter(MdcRegistrationFilterData filterData);

		public MdcBaseOverviewViewModel()
		{
			// Selected items are cast to MdcRegistration, so the bound list must hold only that
			// type or the cast throws.
			SelectionCommand = new AsyncCommand(obj => SelectMdcRegistrationAsync((MdcRegistration)obj).WithActivityIndicatorAsync(this));
		}

		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			await SetFilterAsync();
		}

		public override async Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
		{
			await base.ApplyFilterAsync(changedFilters, allFilters, set);
			// Until filter data has loaded, filter changes reach the base class but trigger no
			// reload here.
			if(Filter != null && FilterData != null)
			{
				Filter.SetFilterValues(changedFilters);
				await RetrieveDataAsync();
			}
		}

		protected async Task SetFilterAsync()
		{
			IServiceCaller<MdcRegistrationFilterData> serviceCaller = GetMdcRegistrationFilterDataServiceCaller();
			// A null caller from a subclass leaves Filter and FilterData unset, so
			// RetrieveDataProviderAsync then reports a faulted provider.
			if(serviceCaller != null)
			{
				await serviceCaller.ExecuteAsync();
				FilterData = serviceCaller.DataSource;
				InitializeFilter(FilterData);
			}
		}

		protected abstract Task SelectMdcRegistrationAsync(MdcRegistration registration);

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// A faulted provider results in three cases: a missing filter or filter data, filter
			// data without MDC definitions, or a subclass that returns no caller.
			return Filter == null || FilterData == null || FilterData.MdcDefinitions == null
				? Task.FromResult(DataProvider.CreateWithFaultedStatus())
				: GetMdcRegistrationsServiceCaller() is IServiceCaller serviceCaller
					? Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller))
					: Task.FromResult(DataProvider.CreateWithFaultedStatus());
		}
	}
}
