/*
 * Runs one IServiceCall, stores its result and reports progress for binding and messaging.
 * ExecuteAsync moves RetrievalStatus from RetrievingData to DataRetrieved or DataRetrievalFaulted.
 * Each change raises property notifications and sends a messaging-service message, and a finish
 * also raises ServiceCallFinished. A failed call is caught: it becomes LastKnownError and a logged
 * warning, and a default result comes back. Context and SortFields must be set before the first
 * execution, since the setters refuse once retrieval has started or the caller has executed.
 */
using ZenreNor.Mobile.Analytics;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Calls a webservice and stores the result
    /// </summary>
    public class ServiceCaller<TResult> : Notifier, IServiceCaller<TResult>, IServiceCallDefinitionProvider, IClassIdProvider, IResultProvider<TResult>, IServiceCallResultConverter, IInternalServiceCaller
    {
        /// <summary>
        /// Event raised when data retrieval is finished.
        /// </summary>
        public event EventHandler<ServiceCallFinishedEventArgs> ServiceCallFinished;

        #region private

        /// <summary>
        /// The wrapped call; its DefaultResult seeds DataSource, and its definition supplies
        /// sorting, class id and conversion.
        /// </summary>
        private readonly IServiceCall<TResult> _call;
        /// <summary>
        /// View manager and log service are optional and may be null; the messaging service below
        /// is fetched as required.
        /// </summary>
        private IViewManager ViewManager => ServiceLocator.Default.GetOptionalService<IViewManager>();
        private ILogService LogService => ServiceLocator.Default.GetOptionalService<ILogService>();
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        private List<SortOption> _sortFields = new List<SortOption>();

        #endregion
        #region ctor

        public ServiceCaller(IServiceCall<TResult> call)
            : this(call, HasContext.Default)
        {}

        /// <summary>
        /// A fresh context for the server context is built and sealed at once, so the caller can
        /// execute without anyone setting Context.
        /// </summary>
        public ServiceCaller(IServiceCall<TResult> call, IServerContext serverContext)
        {
            _serverContext = serverContext;
            _context = new ServiceCallContext(serverContext);
            _context.Seal();

            _call = call ?? throw new ArgumentNullException("call");

            // Until an execution succeeds, DataSource holds the call's default value.
            DataSource = call.DefaultResult;

            CallingContext = new CallingContext();
            // Takes the action context of the first active view model, or null when there is no
            // view manager or view model.
            ActionExecutingContext = ViewManager?.GetActiveViewModels().FirstOrDefault()?.ActionExecutingContext;
            
        }
        #endregion

       
        #region public members

        public IActionExecutingContext ActionExecutingContext { get; }

        public CallingContext CallingContext { get; }

        IServerContext _serverContext;

        ServiceCallContext _context;
        public ServiceCallContext Context
        {
            get
            {
                return _context;
            }
            set
            {
                // Replacing the context is allowed only before the first execution starts, because
                // ExecuteAsync moves the status off DataRetrievalNotInitiated.
                if (RetrievalStatus != DataRetrievalStatus.DataRetrievalNotInitiated)
                    throw new InvalidOperationException("Context can only be set for servicecallers that haven't retrieved data");

                if (value == null)
                    throw new NullReferenceException("Context cannot be null");

                // A context must be sealed before use, as the constructor's own context is.
                if (!value.IsSealed)
                    throw new InvalidOperationException("Context must be sealed by calling ServiceCallContext.Seal()");

                _context = value;
            }
        }

        /// <summary>
        /// Short suffix text for the UI: not started and faulted both show " ?", running shows "
        /// ...", and a finished list of 3 items shows " 3".
        /// </summary>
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
                        // Data that is not enumerable, such as a single object, counts as 0.
                        var count = (DataSource as IEnumerable)?.Cast<object>()?.Count() ?? 0;
                        return string.Format(" {0}", count);
                    case DataRetrievalStatus.DataRetrievalFaulted:
                        return " ?";

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        TResult _dataSource;
        public TResult DataSource
        {
            get
            {
                return _dataSource;
            }
            protected set
            {
                _dataSource = value;
                RaisePropertyChanged("DataSource");
            }
        }

        DataRetrievalStatus _retrievalStatus;
        public DataRetrievalStatus RetrievalStatus
        {
            get
            {
                return _retrievalStatus;
            }
            // ProgressText is derived from this status, so its change notification is raised here
            // too.
            private set
            {
                _retrievalStatus = value;
                RaisePropertyChanged("RetrievalStatus");
                RaisePropertyChanged("ProgressText");
            }
        }

        IServiceCallDefinition IServiceCallDefinitionProvider.Definition
        {
            // Null when the wrapped call does not expose a definition.
            get { return ((_call as IServiceCallDefinitionProvider)?.Definition); }
        }

        public Exception LastKnownError { get; private set; }

        string IClassIdProvider.ClassId
        {
            // Null unless the definition itself provides a class id.
            get { return (((IServiceCallDefinitionProvider) this).Definition as IClassIdProvider)?.ClassId; }
        }

        TResult IResultProvider<TResult>.Result
        {
            get { return DataSource; }
        }

        /// <summary>
        /// Only a finished retrieval counts. An enumerable result needs at least one item, while a
        /// non-enumerable one counts even if null. Example: an empty list gives false, and a
        /// finished non-list result gives true.
        /// </summary>
        bool IResultProvider.HasResult
        {
            get
            {
                if (RetrievalStatus != DataRetrievalStatus.DataRetrieved) return false;
                var enumerable = DataSource as IEnumerable;
                return enumerable?.Cast<object>().Any() ?? true;
            }
        }

        object IResultProvider.Result
        {
            get { return DataSource; }
        }
        /// <summary>
        /// Set at the start of ExecuteAsync, even when the call then fails, and never reset.
        /// </summary>
        private bool _serviceCallerExecuted;

        /// <summary>
        /// The caller and the definition share the same list instance, so later changes to its
        /// contents reach the definition.
        /// </summary>
        public List<SortOption> SortFields
        {
            get { return this._sortFields; }
            set
            {
                if (_serviceCallerExecuted)
                    throw new InvalidOperationException("ServiceCaller executed, can't change SortFields");

                // The cast assumes the call provides a definition. When that definition does not
                // support sorting, the new value is ignored and SortFields keeps its old list.
                var sort = ((IServiceCallDefinitionProvider) _call).Definition as ISupportsSorting;
                if (sort != null)
                {
                    _sortFields = value;
                    sort.SortFields = _sortFields;
                }
            }
        }

        public async Task<bool> CanExecuteAsync()
        {
            using (CallTracer.Start(this, true))
            {
                return await _call.CanExecuteAsync(Context);
            }
        }

        public async Task<bool> IsAvailableAsync()
        {
            using (CallTracer.Start(this, true))
            {
                return await _call.IsAvailableAsync();
            }
        }

        public async Task<CallAvailability> IsAvailableInfoAsync()
        {
            using (CallTracer.Start(this, true))
            {
                return await _call.IsAvailableInfoAsync();
            }
        }

        /// <summary>
        /// Failures of the call are never rethrown: they are reported through status, messages, the event and a
        /// warning log, and a default result marked as executed is returned.
        /// </summary>
        public async Task<ServiceCallResult<TResult>> ExecuteAsync()
        {
            using (var trace = CallTracer.Start(this, false))
            {
                // Cleared first so that after a success it no longer reports an earlier run's
                // failure.
                this.LastKnownError = null;
                _serviceCallerExecuted = true;
                // Status and the executing message come before the call, so observers see
                // RetrievingData while it runs.
                NotifyTaskStatusChanged(DataRetrievalStatus.RetrievingData);
                ServiceCallResult<TResult> result;
                try
                {
                    result = await _call.ExecuteAsync(Context);
                }
                catch (Exception exception)
                {
                    trace.SetError(exception);
                    // This sets LastKnownError, which the log message below reads, so it must run
                    // before the message is built.
                    NotifyTaskStatusChanged(DataRetrievalStatus.DataRetrievalFaulted, exception);
                    ServiceCallFinished?.Invoke(this, new ServiceCallFinishedEventArgs(TaskStatus.Faulted,(exception.InnerException ?? exception)));
                    var definition = ((IServiceCallDefinitionProvider)this)?.Definition?.GetType().Name;
                    var message = $"Servicecaller {definition} failed. {Environment.NewLine} {LastKnownError}";
                    LogService?.LogWarning(message);
                    // DataSource is left unchanged on failure. The returned result holds the
                    // call's default value, DidExecute is true and CallAvailability is not set.
                    return new ServiceCallResult<TResult>(_call.DefaultResult){DidExecute = true};
                }

                // DataSource is set before the status changes, so handlers of DataRetrieved and
                // ServiceCallFinished read the new data.
                DataSource = result.Result;
                NotifyTaskStatusChanged(DataRetrievalStatus.DataRetrieved);
                ServiceCallFinished?.Invoke(this, new ServiceCallFinishedEventArgs(TaskStatus.RanToCompletion));
                trace.SetResult(result);
                return result;
            }
        }

        private void NotifyTaskStatusChanged(DataRetrievalStatus status, Exception error =null)
        {
            RetrievalStatus = status;
            switch (status)
            {
                case DataRetrievalStatus.RetrievingData:
                    MessagingService.Send(new ServiceCallerExecutingMessage(), this);
                    break;
                case DataRetrievalStatus.DataRetrievalFaulted:
                    // The inner exception is stored when there is one, matching what
                    // ServiceCallFinished reports.
                    LastKnownError = error?.InnerException ?? error;
                    MessagingService.Send(new ServiceCallerFailedMessage(LastKnownError.Message, LastKnownError), this);
                    break;
                case DataRetrievalStatus.DataRetrieved:
                    MessagingService.Send(new ServiceCallerFinishedMessage(), this);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Untyped callers get the same typed result object through its base type.
        /// </summary>
        async Task<ServiceCallResult> IServiceCaller.ExecuteAsync() => await ExecuteAsync();

        Task<object> IServiceCallResultConverter.ConvertAsync(object data, ServiceCallContext context)
        {
            var converter = _call as IServiceCallResultConverter;
            // Without a converter on the call, the data is passed through unchanged.
            return converter == null ? Task.FromResult(data) : converter.ConvertAsync(data, context);
        }
       
    }
}
