/*
 * Runs one service call against a sealed ServiceCallContext and reports its progress to the UI.
 * ExecuteAsync moves RetrievalStatus to RetrievingData and then to DataRetrieved or
 * DataRetrievalFaulted, raising property change notifications, sending messages through the
 * messaging service and raising ServiceCallFinished. Failures are caught, recorded in
 * LastKnownError and logged instead of being rethrown. The context and sort fields must be set
 * before execution; availability and permission checks can be called at any time and only forward
 * to the wrapped call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Analytics;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
  public class ServiceCaller : Notifier, IServiceCaller, IServiceCallDefinitionProvider, IInternalServiceCaller
  {
    private readonly IServiceCall _call;
    private IServerContext _serverContext;
    private ServiceCallContext _context;
    private DataRetrievalStatus _retrievalStatus;
    private bool _serviceCallerExecuted;

    private IMessagingService MessagingService
    {
      get { return ServiceLocator.Default.GetService<IMessagingService>(); }
    }

    private IViewManager ViewManager
    {
      get { return ServiceLocator.Default.GetOptionalService<IViewManager>(); }
    }

    private ILogService LogService
    {
      get { return ServiceLocator.Default.GetOptionalService<ILogService>(); }
    }

    public event EventHandler<ServiceCallFinishedEventArgs> ServiceCallFinished;

    public ServiceCaller(IServiceCall call) : this(call, HasContext.Default)
    {
    }

    private List<SortOption> _sortFields = new List<SortOption>();
    
    public ServiceCaller(IServiceCall call, IServerContext serverContext)
    {
      _serverContext = serverContext;
      // The default context is sealed at once, matching the rule the Context setter enforces for
      // replacements.
      _context = new ServiceCallContext(serverContext);
      _context.Seal();
      _call = call ?? throw new ArgumentNullException("call");

      CallingContext = new CallingContext();
      // Captured once from the first active view model at construction; null when no view manager
      // is registered or none is active.
      ActionExecutingContext = ViewManager?.GetActiveViewModels().FirstOrDefault()?.ActionExecutingContext;
    }

    public IActionExecutingContext ActionExecutingContext { get; }

    public CallingContext CallingContext { get; }

    public ServiceCallContext Context
    {
      get { return _context; }
      set
      {
        // Nothing in this class sets RetrievalStatus back to DataRetrievalNotInitiated, so after
        // the first execution the context can no longer be replaced.
        if (RetrievalStatus != DataRetrievalStatus.DataRetrievalNotInitiated)
        {
          throw new InvalidOperationException("Context can only be set for servicecallers that haven't retrieved data");
        }

        if (value == null)
        {
          throw new NullReferenceException("Context cannot be null");
        }

        if (!value.IsSealed)
        {
          throw new InvalidOperationException("Context must be sealed by calling ServiceCallContext.Seal()");
        }

        _context = value;
      }
    }

    public string ProgressText
    {
      get
      {
        string localizedDataRetrievalStatus;
        // DataRetrievalNotInitiated and DataRetrievalFaulted produce the same suffix; a status
        // outside the listed ones throws.
        switch(RetrievalStatus)
        {
          case DataRetrievalStatus.DataRetrievalNotInitiated:
            localizedDataRetrievalStatus = " ?";
            break;
          case DataRetrievalStatus.RetrievingData:
            localizedDataRetrievalStatus = " ...";
            break;
          case DataRetrievalStatus.DataRetrieved:
            localizedDataRetrievalStatus = " 1";
            break;
          case DataRetrievalStatus.DataRetrievalFaulted:
            localizedDataRetrievalStatus = " ?";
            break;
          default:
            throw new NotImplementedException();
        }
        return localizedDataRetrievalStatus;
      }
    }

    public DataRetrievalStatus RetrievalStatus
    {
      get => _retrievalStatus;
      private set
      {
        _retrievalStatus = value;
        // ProgressText is derived from RetrievalStatus, so both are announced on each change.
        RaisePropertyChanged(nameof(RetrievalStatus));
        RaisePropertyChanged(nameof(ProgressText));
      }
    }

    public Exception LastKnownError { get; private set; }

    IServiceCallDefinition IServiceCallDefinitionProvider.Definition
    {
      get { return ((_call as IServiceCallDefinitionProvider)?.Definition); }
    }

    public List<SortOption> SortFields
    {
      get
      {
        return _sortFields;
      }
      set
      {
        if (_serviceCallerExecuted)
        {
          throw new InvalidOperationException("ServiceCaller executed, can't change SortFields");
        }

        // The cast requires the wrapped call to be a definition provider, as ServiceCall is. When
        // the definition does not implement ISupportsSorting, the assignment is ignored and
        // SortFields keeps its previous list.
        if(((IServiceCallDefinitionProvider)_call).Definition is ISupportsSorting supportsSorting)
        {
          _sortFields = value;
          supportsSorting.SortFields = _sortFields;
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

    public virtual async Task<ServiceCallResult> ExecuteAsync()
    {
      Trace trace = CallTracer.Start(this, false);
      try
      {
        LastKnownError = null;
        // Set before the call runs, so SortFields stays locked for the rest of this caller's life
        // even if the call then fails.
        _serviceCallerExecuted = true;
        NotifyTaskStatusChanged(DataRetrievalStatus.RetrievingData);

        ServiceCallResult result;
        try
        {
          result = await _call.ExecuteAsync(Context);
        }
        catch (Exception e)
        {
          trace.SetError(e);
          // This sets LastKnownError to the inner exception when there is one, and the log message
          // below reads it.
          NotifyTaskStatusChanged(DataRetrievalStatus.DataRetrievalFaulted, e);
          ServiceCallFinished?.Invoke(this, new ServiceCallFinishedEventArgs(TaskStatus.Faulted, e.InnerException ?? e));

          string definitionName = ((IServiceCallDefinitionProvider)this)?.Definition?.GetType().Name;
          string msg = $"Servicecaller {definitionName} failed. {Environment.NewLine} {LastKnownError}";
          LogService?.LogWarning(msg);
          // A failed call still reports DidExecute, and the exception reaches callers only through
          // LastKnownError, the failure message and the ServiceCallFinished event.
          return new ServiceCallResult {DidExecute = true};
        }

        NotifyTaskStatusChanged(DataRetrievalStatus.DataRetrieved);
        trace.SetResult(result);
        ServiceCallFinished?.Invoke(this, new ServiceCallFinishedEventArgs(TaskStatus.RanToCompletion, null));
        return result;
      }
      finally
      {
        ((IDisposable)trace)?.Dispose();
      }
    }

    /// <summary>
    /// RetrievalStatus is updated before the matching message is sent, so receivers already see the
    /// new status. For the faulted status the error must be non-null, because its Message is read.
    /// </summary>
    private void NotifyTaskStatusChanged(DataRetrievalStatus status, Exception error = null)
    {
      RetrievalStatus = status;
      switch (status)
      {

        case DataRetrievalStatus.RetrievingData:
          MessagingService.Send(new ServiceCallerExecutingMessage(), this);
          break;

        case DataRetrievalStatus.DataRetrievalFaulted:
          LastKnownError = error?.InnerException ?? error;
          MessagingService.Send(new ServiceCallerFailedMessage(LastKnownError.Message, LastKnownError), this);
          break;

        case DataRetrievalStatus.DataRetrieved:
          MessagingService.Send(new ServiceCallerFinishedMessage(), this);
          break;
      }
    }
  }
}
