using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
using ZenreNor.PlatformServices.Patient.Contracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a wrapper which provides data to a user interface.
    /// </summary>
    public class DataProvider : Notifier, IDisposable
    {
        /// <summary>
        /// A caller is only set by the service caller constructors; status-only providers leave it
        /// null, so members that reach it must tolerate null or are only wired for the service
        /// caller variants.
        /// </summary>
        private readonly IServiceCaller _serviceCaller;
        private readonly Func<object, object> _serviceCallerConverter;
        private DataRetrievalStatus _retrievalStatus;
        private ServiceCallResult _serviceCallResult;
        private object _dataSource;
        private bool _isDisposed;
        private bool _isAvailable = true;

        /// <summary>
        /// Status-only providers keep this no-op task, so running a search on them completes at
        /// once without touching a service caller.
        /// </summary>
        internal Func<string, Task> GetInternalExecuteTask { get; private set; }
                        = searchText => Task.CompletedTask;

        /// <summary>
        /// Serializes property change handling so an awaited conversion cannot interleave with a
        /// later notification and let an older result overwrite a newer one.
        /// </summary>
        private SemaphoreSlim _serviceCallerPropertyChangedSemaphore = new SemaphoreSlim(1);

        private DataProvider(DataRetrievalStatus retrievalStatus)
        {
            RetrievalStatus = retrievalStatus;
        }

        private DataProvider(IServiceCaller serviceCaller)
        {
            _serviceCaller = serviceCaller ?? throw new ArgumentNullException(nameof(serviceCaller));
            // The subscription keeps this provider reachable from the service caller until Dispose
            // removes it.
            _serviceCaller.PropertyChanged += OnServiceCallerPropertyChanged;
        }

        private DataProvider(DataRetrievalStatus retrievalStatus, IEnumerable dataSource) : this(retrievalStatus)
        {
            DataSource = dataSource;
        }

        private DataProvider(IServiceCaller serviceCaller, Func<object, object> serviceCallerConverter)
            : this(serviceCaller)
        {
            _serviceCallerConverter = serviceCallerConverter;
        }

        /// <summary>
        /// The asynchronous converter is stored under the synchronous delegate type; its returned
        /// task is awaited in the property change handler.
        /// </summary>
        private DataProvider(IServiceCaller serviceCaller, Func<object, Task<object>> serviceCallerConverter)
            : this(serviceCaller)
        {
            _serviceCallerConverter = serviceCallerConverter;
        }

        /// <summary>
        /// Gets the class identifier of the underlying service.
        /// </summary>
        public string ServiceCallerClassId => (_serviceCaller as IClassIdProvider)?.ClassId;

        /// <summary>
        /// Gets the service call context of the underlying service.
        /// </summary>
        public ServiceCallContext ServiceCallContext => _serviceCaller?.Context;

        private IServiceCallDefinition ServiceCallDefinition => ((_serviceCaller as IServiceCallDefinitionProvider)?.Definition);

        /// <summary>
        /// Gets the retrieval status of the data provider.
        /// </summary>
        public DataRetrievalStatus RetrievalStatus
        {
            get => _retrievalStatus;

            private set => SetProperty(ref _retrievalStatus, value);
        }

        /// <summary>
        /// Gets the result of the last service call to the underlying service.
        /// </summary>
        public ServiceCallResult ServiceCallResult
        {
            get => _serviceCallResult;

            private set => SetProperty(ref _serviceCallResult, value);
        }

        /// <summary>
        /// Gets data source of the data provider.
        /// </summary>
        public object DataSource
        {
            get => _dataSource;

            // Raises ItemCount as well, because the count is derived from the data source and has
            // no notification of its own.
            private set
            {
                _dataSource = value;
                RaisePropertyChanged(nameof(DataSource));
                RaisePropertyChanged(nameof(ItemCount));
            }
        }

        /// <summary>
        /// Gets the number of items in the DataSource of the data provider.
        /// </summary>
        public int ItemCount => (DataSource as IEnumerable<object>)?.Count() ?? 0;

        /// <summary>
        /// Gets a value indicating whether the data is available.
        /// </summary>
        public bool IsAvailable
        {
            get => _isAvailable;

            private set => SetProperty(ref _isAvailable, value);
        }

        /// <summary>
        /// Gets a value indicating whether the underlying service has more data to fetch.
        /// This is represents a result of an <see cref="IPager.CanFetchMoreData"/> call
        /// on the underlying service call.
        /// </summary>
        public bool CanFetchMoreData => (_serviceCaller as IPager)?.CanFetchMoreData() ?? false;

        /// <summary>
        /// Initializes the internal execute task with the <see cref="SearchesExecuteAsync(string)"/> method.
        /// </summary>
        private void InitializeInternalExecuteTask()
        {
            // Only providers built around a service caller get a working search task; the others
            // keep the no-op default.
            GetInternalExecuteTask = searchText => SearchesExecuteAsync(searchText);
        }

        /// <summary>
        /// Determines if the current data provider is capable of performing search operations.
        /// This method uses an instance service call to request the service call definitions which indicates
        /// whether the service supports searching.
        /// </summary>
        /// <returns>
        /// A task wrapping a boolean indicating whether the data provider is capable of performing search operations.
        /// </returns>
        public Task<bool> IsSearchableAsync() => IsSearchableAsync(_serviceCaller);

        /// <summary>
        /// Determines if the provided service caller is capable of performing search operations.
        /// This method uses a static service call to request the service call definitions which indicates
        /// whether the service supports searching.
        /// </summary>
        /// <param name="serviceCaller">  The service caller.</param>
        /// <returns>
        /// A task wrapping a boolean indicating whether the service caller is capable of performing search operations.
        /// </returns>
        public static async Task<bool> IsSearchableAsync(IServiceCaller serviceCaller)
        {
            if (serviceCaller == null)
            {
                return false;
            }

            // Custom searching is supported. No server capabilities check is needed.
            if ((serviceCaller as IServiceCallDefinitionProvider)?.Definition is ISupportsCustomSearching)
            {
                return true;
            }

            IServiceCaller<Capability> capabilitiesServiceCaller = ServiceLocator.Default.GetService<IRepositoryService>()
                                                                                         .GetRepository<IPingRepository>()
                                                                                         .GetCapabilitiesServiceCaller();
            // The capabilities call uses the caller's context so the check targets the same server
            // and mode.
            capabilitiesServiceCaller.Context = serviceCaller.Context;

            // Requires the capabilities call to be available, the server to report exactly the
            // Search capability, and the definition to support searching; the first false stops
            // the remaining checks.
            return (await capabilitiesServiceCaller.IsAvailableAsync()) &&
                   ((await capabilitiesServiceCaller.ExecuteAsync()) == Capability.Search) &&
                    ((serviceCaller as IServiceCallDefinitionProvider)?.Definition is ISupportsSearching);
        }

        /// <summary>
        /// Fetches more data from the underlying service call when the service call is paged and has
        /// more paged data available. This is the result of the <see cref="IPager.CanFetchMoreData"/> call.
        /// </summary>
        /// <returns>A task representing a paged call has ended.</returns>
        /// <exception cref="ObjectDisposedException">The instance has been disposed.</exception>
        internal async Task FetchMoreDataAsync()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(DataProvider));
            }

            var pager = _serviceCaller as IPager;

            if ((pager != null) && (pager.CanFetchMoreData()))
            {
                await pager.FetchMoreDataAsync();
            }

            // Raised even when nothing was fetched, so the user interface rereads the paging state
            // after each attempt.
            RaisePropertyChanged(nameof(CanFetchMoreData));
        }

        /// <summary>
        /// An async void event handler: exceptions thrown here are not returned to the raiser of
        /// the event.
        /// </summary>
        private async void OnServiceCallerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            await _serviceCallerPropertyChangedSemaphore.WaitAsync();

            try
            {
                if (e.PropertyName == nameof(RetrievalStatus))
                {
                    // Mirrors the caller's status and returns, so a status change never touches
                    // the data source.
                    RetrievalStatus = ((IServiceCaller)sender).RetrievalStatus;

                    return;
                }

                if (e.PropertyName == nameof(DataSource))
                {
                    var data = ((IResultProvider)sender).Result;
                    var convertedData = _serviceCallerConverter != null ? _serviceCallerConverter(data) : data;

                    // The asynchronous converter yields a task, which is awaited here so
                    // DataSource receives the converted value rather than the task.
                    if (convertedData is Task<object> task)
                    {
                        convertedData = await task;
                    }

                    DataSource = convertedData;
                }
            }
            finally
            {
                _serviceCallerPropertyChangedSemaphore.Release();
            }
        }

        /// <summary>
        /// Only unsubscribes from the service caller; the semaphore is left as is. A second call
        /// does nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;

            if (_serviceCaller != null)
            {
                _serviceCaller.PropertyChanged -= OnServiceCallerPropertyChanged;
            }
        }

        public static DataProvider CreateWithRetrievedStatus(IEnumerable source)
        {
            return new DataProvider(DataRetrievalStatus.DataRetrieved, source);
        }

        public static DataProvider CreateWithServiceCallerStatus(IServiceCaller serviceCaller)
        {
            var provider = new DataProvider(serviceCaller);
            provider.InitializeInternalExecuteTask();

            return provider;
        }

        public static DataProvider CreateWithServiceCallerStatus(IServiceCaller serviceCaller,
            Func<object, object> converter)
        {
            var provider = new DataProvider(serviceCaller, converter);
            provider.InitializeInternalExecuteTask();

            return provider;
        }

        public static DataProvider CreateWithServiceCallerStatus(
            IServiceCaller serviceCaller, Func<object, Task<object>> converter)
        {
            var provider = new DataProvider(serviceCaller, converter);
            provider.InitializeInternalExecuteTask();

            return provider;
        }

        public static DataProvider CreateWithRetrievedStatus()
        {
            return new DataProvider(DataRetrievalStatus.DataRetrieved);
        }

        public static DataProvider CreateWithFaultedStatus()
        {
            return new DataProvider(DataRetrievalStatus.DataRetrievalFaulted);
        }

        public static DataProvider CreateWithCanceledStatus()
        {
            return new DataProvider(DataRetrievalStatus.DataRetrievalCanceled);
        }

        internal static DataProvider CreateWithRetrievingStatus()
        {
            return new DataProvider(DataRetrievalStatus.RetrievingData);
        }

        public static DataProvider CreateWithRetrievalNotInitiatedStatus()
        {
            return new DataProvider(DataRetrievalStatus.DataRetrievalNotInitiated);
        }

        /// <summary>
        /// Throws once disposed. The search text goes to the custom searching definition first,
        /// otherwise to a searching one, otherwise nowhere.
        /// </summary>
        private async Task SearchesExecuteAsync(string searchText)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(DataProvider));
            }

            if (ServiceCallDefinition is ISupportsCustomSearching)
            {
                (ServiceCallDefinition as ISupportsCustomSearching).SearchText = searchText;
            }
            else
            {
                if (ServiceCallDefinition is ISupportsSearching)
                {
                    (ServiceCallDefinition as ISupportsSearching).SearchText = searchText;
                }
            }

            ServiceCallResult = await _serviceCaller.ExecuteAsync();

            // A missing availability or a failed availability call marks the data unavailable
            // without changing the retrieval status.
            if ((ServiceCallResult.CallAvailability == null) || (!ServiceCallResult.CallAvailability.CallSucceeded))
            {
                IsAvailable = false;
            }
            else if (!ServiceCallResult.CallAvailability.IsAvailable.Value)
            {
                // Reached only when the call succeeded but reports unavailable, so IsAvailable
                // becomes false here as well.
                IsAvailable = ServiceCallResult.CallAvailability.IsAvailable.Value;
                RetrievalStatus = DataRetrievalStatus.DataNotAvailable;
            }
            else
            {
                IsAvailable = true;
            }

            RaisePropertyChanged(nameof(CanFetchMoreData));
        }
    }
}
