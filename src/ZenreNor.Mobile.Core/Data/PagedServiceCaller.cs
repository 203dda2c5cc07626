/*
 * Wraps an IServiceCaller whose result is a sequence of object models and exposes it as a pager
 * that gathers pages into one ObservableCollection. The wrapped caller's definition must support
 * ISupportsPaging. After each page, the ObjectId of the last item is written to that definition's
 * LastObjectId before the wrapped caller runs again. Starting through any ExecuteAsync entry
 * resets the collection, cursor and PageIndex, while FetchMoreDataAsync advances only after a full
 * page. Status, error, context and availability are forwarded to the wrapped caller, and
 * PropertyChanged is raised for the pager's own derived properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
	internal sealed class PagedServiceCaller<TResult> :
		Notifier,
		IPager<TResult>,
		IClassIdProvider, IResultProvider, IPagedResultProvider, IServiceCallDefinitionProvider
		where TResult: class, IEnumerable<IObjectModel>
	{
		private readonly IServiceCaller<TResult> _serviceCaller;
		private readonly ISupportsPaging _sourceDefinition;

		/// <summary>
		/// Null until an ExecuteAsync entry resets the pager; FetchMoreDataAsync throws in that
		/// state.
		/// </summary>
		private ObservableCollection<IObjectModel> _dataSource;
		/// <summary>
		/// Set after the first awaited execution; from then on SortFields can no longer be
		/// assigned.
		/// </summary>
		private bool _serviceCallerExecuted;
		private List<SortOption> _sortFields = new List<SortOption>();

		public PagedServiceCaller(IServiceCaller<TResult> serviceCaller)
		{
			_serviceCaller = serviceCaller ?? throw new ArgumentNullException(nameof(serviceCaller));
			// The constructor fails fast: the caller must expose its definition, and that
			// definition must support paging, since the cursor and page size live on it.
			var serviceCallDefinitionProvider = serviceCaller as IServiceCallDefinitionProvider ?? throw new ArgumentException("ServiceCaller must support IServiceCallDefinitionProvider", nameof(serviceCaller));
			_sourceDefinition = serviceCallDefinitionProvider.Definition as ISupportsPaging ?? throw new InvalidOperationException($"Definition {serviceCallDefinitionProvider.Definition.GetType().Name} must support {nameof(ISupportsPaging)}");
			CallingContext = serviceCaller.CallingContext;
		}

		#region Implementation of IActionExecutingContextProvider

		public ZenreNor.MacAllan.IActionExecutingContext ActionExecutingContext
		{
			get { return _serviceCaller.ActionExecutingContext; }
		}

		#endregion

		#region Implementation of ICallingContextProvider
		
		public CallingContext CallingContext { get; }

		#endregion

		#region Implementation of ISupportsServiceCallContext<out ServiceCallContext>

		public ServiceCallContext Context
		{
			get { return _serviceCaller.Context; }
			set { _serviceCaller.Context = value; }
		}

		#endregion

		#region Implementation of IClassIdProvider

		public string ClassId => (_serviceCaller as IClassIdProvider)?.ClassId;

		#endregion
		#region Implementation of IResultProvider

		/// <summary>
		/// True only when data was retrieved and the collection is non-empty. A null DataSource
		/// with DataRetrieved also counts as true because of the ?? true.
		/// </summary>
		bool IResultProvider.HasResult => (RetrievalStatus == DataRetrievalStatus.DataRetrieved && (DataSource?.Cast<object>().Any() ?? true));

		object IResultProvider.Result => DataSource;

		#endregion
		#region Implementation of IPagedResultProvider
		
		/// <summary>
		/// Reflects the wrapped caller's own result state, not the gathered collection.
		/// </summary>
		bool IPagedResultProvider.HasResult => (_serviceCaller as IResultProvider)?.HasResult == true;

		object IPagedResultProvider.Result => _serviceCaller.DataSource;

		#region Implementation of IServiceCallDefinitionProvider

		IServiceCallDefinition IServiceCallDefinitionProvider.Definition => (_serviceCaller as IServiceCallDefinitionProvider)?.Definition;

		#endregion

		#region Implmentation of ProgressTextProvider

		public string ProgressText
		{
			get
			{
				switch (RetrievalStatus)
				{
					case DataRetrievalStatus.DataRetrievalNotInitiated:
						return " ?";
					case DataRetrievalStatus.RetrievingData:
						return " ...";
					case DataRetrievalStatus.DataRetrieved:
						// Example with PageSize 20 and PageIndex 1: 40 items read "40+", while 37
						// items read "37".
						return $"{DataSource?.Count ?? 0}{(((IPager)this).CanFetchMoreData() ? "+" : "")}";
					case DataRetrievalStatus.DataRetrievalFaulted:
						return " ?";
					default:
						throw new InvalidOperationException($"Unknown retrieval status {RetrievalStatus}");
				}
			}
		}

		#endregion
		#endregion
		#region Implementation of Pager

		/// <summary>
		/// Write-only: the cursor is kept on the paging definition, not in the pager.
		/// </summary>
		private HiXObjectReference LastObjectId
		{
			set
			{
				_sourceDefinition.LastObjectId = value;
			}
		}
		public DataRetrievalStatus RetrievalStatus => _serviceCaller.RetrievalStatus;

		/// <summary>
		/// Counts the gathered items, not pages.
		/// </summary>
		public int PageCount => DataSource?.Count ?? 0;
		public int PageSize => _sourceDefinition.PageSize;
		public int PageIndex { get; private set; }
		public Exception LastKnownError => _serviceCaller.LastKnownError;

		#endregion

		public ObservableCollection<IObjectModel> DataSource
		{
			get => _dataSource;
			private set
			{
				_dataSource = value;
				RaisePropertyChanged(nameof(DataSource));
			}
		}

		public List<SortOption> SortFields
		{
			get => _sortFields;
			set
			{
				// After any execution has finished, assigning throws. If the definition does not
				// support sorting, the assignment is ignored and the old list stays.
				if (_serviceCallerExecuted)
				{
					throw new InvalidOperationException("ServiceCaller executed, can't change SortFields");
				}
				if (_serviceCaller is IServiceCallDefinitionProvider definitionProvider && definitionProvider.Definition is ISupportsSorting definition)
				{
					_sortFields = value;
					definition.SortFields = _sortFields;
				}
			}
		}

		#region Implementation of IServiceCaller

		private event EventHandler<ServiceCallFinishedEventArgs> ServiceCallFinished;
		event EventHandler<ServiceCallFinishedEventArgs> IServiceCaller.ServiceCallFinished
		{
			add { ServiceCallFinished += value; }
			remove { ServiceCallFinished -= value; }
		}
		#endregion

		#region Implementation of IPager

		bool IPager.CanFetchMoreData()
		{
			// Example: with PageSize 20 and PageIndex 2, more data is expected only when exactly
			// 60 items are held; 59 or 61 stops paging.
			return PageSize * (PageIndex + 1) == PageCount;
		}

		async Task<ServiceCallResult<TResult>> IPager<TResult>.FetchMoreDataAsync()
		{
			if (DataSource == null)
			{
				throw new Exception("ExecuteAsync must be called first.");
			}
			if (((IPager)this).CanFetchMoreData())
			{
				// PageIndex is advanced before the call. When the last page was short, the method
				// returns null without calling.
				PageIndex++;
				return await ExecuteAsync();
			}

			return null;
		}

		public Task<bool> CanExecuteAsync()
		{
			return _serviceCaller.CanExecuteAsync();
		}

		public Task<bool> IsAvailableAsync()
		{
			return _serviceCaller.IsAvailableAsync();
		}

		public Task<CallAvailability> IsAvailableInfoAsync()
		{
			return _serviceCaller.IsAvailableInfoAsync();
		}

		private async Task<ServiceCallResult<TResult>> ExecuteAsync()
		{
			// The task is started before the notification, so listeners that read RetrievalStatus
			// see the wrapped caller's state after it began.
			var task = _serviceCaller.ExecuteAsync();
			RaisePropertyChanged(nameof(RetrievalStatus));
			var serviceCallResult = await task;
			_serviceCallerExecuted = true;
			if (serviceCallResult.Result == null)
			{
				// The task result for the ServiceInvokeHandler is null because we're not the one who did the PageSet.
				// Here we want the collection, so return the datasource.
				return new ServiceCallResult<TResult>(serviceCallResult, DataSource as TResult);
			}
			// Both branches append the page to the gathered collection. They differ only in
			// notifications: one replaces the collection, the other fires Add events and then a
			// DataSource change.
			if (ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IDeviceInfo>().DevicePlatform == PlatformType.Android)
			{
				// Android can't handle SynchronizationContextTaskScheduler (which is probably used somewhere) with Concat.
				DataSource = new ObservableCollection<IObjectModel>(DataSource.Concat(serviceCallResult.Result));
			}
			else
			{
				foreach (IObjectModel dataModel in serviceCallResult.Result)
				{
					DataSource.Add(dataModel);
				}
				RaisePropertyChanged(nameof(DataSource));
			}

			// The cursor becomes the ObjectId of the last gathered item, or null for an empty
			// collection, ready for the next fetch.
			LastObjectId = DataSource.LastOrDefault()?.ObjectId;
			RaiseAllPropertyChanged();
			// Raised only on this path, not when the result was null above; the task has
			// completed, so its status is final.
			ServiceCallFinished?.Invoke(this, new ServiceCallFinishedEventArgs(task.Status, task.Exception));
			return serviceCallResult;
		}

		Task<ServiceCallResult<TResult>> IPager<TResult>.ExecuteAsync()
		{
			// Every top-level execute starts over at page 0 with an empty collection and a cleared
			// cursor.
			ResetPager();
			return ExecuteAsync();
		}

		private void ResetPager()
		{
			DataSource = new ObservableCollection<IObjectModel>();
			LastObjectId = default;
			PageIndex = 0;
			RaisePropertyChanged(nameof(ProgressText));
		}

		private void RaiseAllPropertyChanged()
		{
			RaisePropertyChanged(nameof(RetrievalStatus));
			RaisePropertyChanged(nameof(PageCount));
			RaisePropertyChanged(nameof(PageIndex));
			RaisePropertyChanged(nameof(ProgressText));
		}

		#endregion
		#region Implementation of IServiceCaller<ObservableCollection<IObjectModel>>

		async Task<ServiceCallResult<ObservableCollection<IObjectModel>>> IServiceCaller<ObservableCollection<IObjectModel>>.ExecuteAsync()
		{
			ResetPager();
			// Pairs the wrapped caller's outcome with the gathered collection rather than the last
			// page alone.
			return new ServiceCallResult<ObservableCollection<IObjectModel>>(await ExecuteAsync(), DataSource);
		}

		#endregion
		#region Implementation of IPager

		async Task<ServiceCallResult> IPager.FetchMoreDataAsync()
		{
			// Routes the untyped pager call through the typed implementation, so the full-page
			// check and the null result apply here too.
			return await ((IPager<TResult>) this).FetchMoreDataAsync();
		}

		#region Implementation of IServiceCaller

		async Task<ServiceCallResult> IServiceCaller.ExecuteAsync()
		{
			return await ((IServiceCaller<ObservableCollection<IObjectModel>>) this).ExecuteAsync();
		}

		#endregion
		#endregion
	}
}
