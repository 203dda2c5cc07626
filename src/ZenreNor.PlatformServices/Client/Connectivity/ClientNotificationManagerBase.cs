/*
 * Keeps a client registered with a server-side notification subscription service and hands the
 * notifications it returns to the callbacks in NotificationSettings. Enable or Resume checks the
 * settings and asks the action provider for a token-backed connection. It records the token's
 * user, app, initial token id and expiry, gets or reuses a client id, and starts the connection
 * that the connection type selects: a background poll loop, nothing for manual polling, or a push
 * path this base does not support. Before polling, creating a service or subscribing, the code
 * checks the expiry and refreshes when needed. A refresh resumes or re-creates the server
 * registration and replays every remembered subscription, and these refreshes and the subscription
 * changes are serialized on one async lock, while Close stops the poll loop through a monitor
 * pulse and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Component.Interface.Tokens;
using ZenreNor.PlatformServices.ClientNotifications.Contracts;
using ZenreNor.PlatformServices.Extensions;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
  /// <summary>
  /// Base for notification managers whose per-connection-type open and close hooks and proxy
  /// factories subclasses can override. An instance can be enabled once: Close sets a stop flag
  /// that nothing in this class clears, so later Enable or Resume calls throw.
  /// </summary>
  public abstract class ClientNotificationManagerBase
  {
    /// <summary>
    /// Non-token subscriptions keyed by notification type. A null value means the type is
    /// subscribed without a filter; a set holds the filter tokens subscribed for that type. A
    /// refresh replays each entry against the server.
    /// </summary>
    private Dictionary<string, HashSet<string>> _subscriptions = new Dictionary<string, HashSet<string>>();
    /// <summary>
    /// Token subscriptions: notification type, then filter token, mapped to the caller's provider
    /// function. A refresh calls each function again, and entries whose function returns null are
    /// removed.
    /// </summary>
    private Dictionary<string, Dictionary<string, Func<NotificationActionRequiredEventArgs, NotificationActionRequired>>> _tokenSubscriptions =
        new Dictionary<string, Dictionary<string, Func<NotificationActionRequiredEventArgs, NotificationActionRequired>>>(StringComparer.Ordinal);
    /// <summary>
    /// True from a successful Enable or Resume until Close. ClientId, Poll and the subscribe
    /// methods require it.
    /// </summary>
    private bool _isEnabled;
    /// <summary>
    /// Server-assigned client id, replaced when a refresh has to re-enable. Action helpers read it
    /// lazily through NotificationClientProvider.
    /// </summary>
    private string _clientId;
    private NotificationSettings _settings;
    /// <summary>
    /// User id claim of the first token. A later token with a different value makes the refresh
    /// throw.
    /// </summary>
    private string _initialIdentity;
    private string _appId;
    /// <summary>
    /// Initial-token-id claim of the current token. The token from every token subscription's
    /// provider must carry the same value.
    /// </summary>
    private string _initialTokenId;
    /// <summary>
    /// Expiry decoded from the token reference. Poll and Service refresh ten minutes before it, the
    /// subscribe calls refresh only once it has passed, and a token fault during a poll moves it to
    /// now.
    /// </summary>
    private DateTime _expirationDateTime;
    /// <summary>
    /// Host id from the last PollNotifications2 result. It is null until the first such poll, so
    /// that first result is only recorded.
    /// </summary>
    private string _hostIdentifier;
    private ClientActionHelper _actionHelper;
    /// <summary>
    /// Monitor the synchronous poll loop waits on; pulsing it wakes the loop early.
    /// </summary>
    private readonly object _pollLock = new object();
    /// <summary>
    /// Task running the poll loop. While it is non-null, another init does not start a second loop.
    /// </summary>
    private Task _pollThread;
    /// <summary>
    /// Cancels the async loop's delay on close; a new one is created each time a poll loop starts.
    /// </summary>
    private CancellationTokenSource _signal;
    /// <summary>
    /// Serializes refreshes and subscription changes, so the subscription maps and _actionHelper
    /// are not changed by two callers at once.
    /// </summary>
    private readonly AsyncLock _syncRoot2 = new AsyncLock();
    /// <summary>
    /// Set by close. Both poll loops check it before and after each wait, and Enable and Resume
    /// refuse to start while it is set.
    /// </summary>
    private bool _shouldStop;
    /// <summary>
    /// Set when a poll fails with a token fault. It is passed to the action provider as IsExpired
    /// on the next refresh, which then clears it.
    /// </summary>
    private bool _isExpired;

    protected ClientNotificationManagerBase()
    {
    }

    public bool IsEnabled => _isEnabled;

    public string ClientId
    {
      get
      {
        // Reading the id before enabling or after Close throws instead of returning a stale or
        // null value.
        if(!_isEnabled)
        {
          throw new InvalidOperationException("Notifications are not enabled");
        }

        return _clientId;
      }
    }

    protected NotificationSettings Settings => _settings;
    /// <summary>
    /// Close uses it to skip the server call once the token has expired.
    /// </summary>
    protected DateTime Expiration => _expirationDateTime;

    /// <summary>
    /// Closes this manager. When enabled, notifications will be disabled.
    /// </summary>
    public void Close() => Close(isPollThread: false);

    /// <summary>
    /// Closes this manager. When enabled, notifications will be disabled.
    /// </summary>
    public async Task CloseAsync() => await CloseAsync(isPollThread: false).ConfigureAwait(false);

    /// <summary>
    /// State change shared by both Close paths. The flags change only when an enabled manager
    /// closes for the first time, and the callers still run the connection shutdown and the server
    /// call afterwards.
    /// </summary>
    private void CloseShared(Boolean isPollThread)
    {
      if(!_isEnabled)
      {
        return;
      }

      _shouldStop = true;
      _isEnabled = false;
      // When the poll loop closes itself, dropping the task reference keeps
      // CloseNotificationConnection_Poll from waiting on the very task that is running it, a wait
      // that would never end.
      if(isPollThread) _pollThread = null;
    }

    /// <summary>
    /// Logs, marks the manager stopped, shuts down the connection, then tells the server to disable
    /// the client id. Errors from the server are only logged.
    /// </summary>
    protected void Close(Boolean isPollThread)
    {
      Logging.CSClientNotificationManager.DisableNotificationsEvent.Log(_clientId);

      CloseShared(isPollThread);

      CloseNotificationConnection();

      // The server call is skipped when the close comes from the refresh path (the provider
      // returned null) and when the token's expiry has already passed.
      if(isPollThread || Expiration < DateTime.UtcNow)
      {
        return;
      }

      try
      {
        CreateProxy(_actionHelper).DisableNotifcations(_clientId);
      }
      catch(Exception ex)
      {
        Logging.CSClientNotificationManager.DisableNotifcationsErrorEvent.Log(_clientId, ex.Message, ex);
      }
    }

    /// <summary>
    /// Async twin of Close, with the same order of steps: flags, connection shutdown, then the
    /// server disable call.
    /// </summary>
    protected async Task CloseAsync(Boolean isPollThread)
    {
      Logging.CSClientNotificationManager.DisableNotificationsEvent.Log(_clientId);

      CloseShared(isPollThread);

      await CloseNotificationConnectionAsync().ConfigureAwait(false);

      if(isPollThread || Expiration < DateTime.UtcNow)
      {
        return;
      }

      try
      {
        await CreateAsyncProxy(_actionHelper).DisableNotifcationsAsync(_clientId).ConfigureAwait(false);
      }
      catch(Exception ex)
      {
        Logging.CSClientNotificationManager.DisableNotifcationsErrorEvent.Log(_clientId, ex.Message, ex);
      }
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected void CloseNotificationConnection()
    {
      // Settings stay null until Enable or Resume assigns them, so closing a manager that never
      // started does nothing here.
      if(_settings == null)
      {
        return;
      }
      switch(_settings.ConnectionType)
      {
        case NotificationConnectionType.Poll:
          CloseNotificationConnection_Poll();
          break;
        case NotificationConnectionType.Push:
          CloseNotificationConnection_Push();
          break;
        case NotificationConnectionType.Manual:
          CloseNotificationConnection_Manual();
          break;
        default:
          // An undefined enum value lands here.
          throw new NotSupportedException(_settings.ConnectionType.ToString());
      }
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual void CloseNotificationConnection_Poll()
    {
      // Pulsing under the lock wakes a PollThread blocked in Monitor.Wait. CloseShared has already
      // set _shouldStop, so the woken loop exits instead of waiting out the rest of its interval.
      lock(_pollLock)
      {
        Monitor.PulseAll(_pollLock);
      }

      // Cancels the Task.Delay in PollThreadAsync, so the async loop also wakes at once.
      _signal?.Cancel();

      // Blocks until the loop task finishes, so no poll is running once this returns. When the
      // loop itself is closing, the reference was cleared first and there is nothing to wait on.
      _pollThread?.Wait();
      _pollThread = null;

      // Disposed only after the loop has ended, so the loop never reads a disposed token source.
      _signal?.Dispose();
      _signal = null;
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual void CloseNotificationConnection_Push()
    {
      // A subclass that supports push connections must override this together with
      // InitNotificationConnection_Push.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual void CloseNotificationConnection_Manual()
    {
      // nothing
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected async Task CloseNotificationConnectionAsync()
    {
      if(_settings == null)
      {
        return;
      }
      switch(_settings.ConnectionType)
      {
        case NotificationConnectionType.Poll:
          await CloseNotificationConnection_PollAsync().NoSync();
          break;
        case NotificationConnectionType.Push:
          await CloseNotificationConnection_PushAsync().NoSync();
          break;
        case NotificationConnectionType.Manual:
          await CloseNotificationConnection_ManualAsync().NoSync();
          break;
        default:
          throw new NotSupportedException(_settings.ConnectionType.ToString());
      }
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual async Task CloseNotificationConnection_PollAsync()
    {
      // Same order as the synchronous version, but it awaits the loop task instead of blocking on
      // it.
      lock(_pollLock)
      {
        Monitor.PulseAll(_pollLock);
      }

      _signal?.Cancel();

      if(_pollThread != null)
      {
        await _pollThread.ConfigureAwait(false);
      }
      _pollThread = null;

      _signal?.Dispose();
      _signal = null;
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual Task CloseNotificationConnection_PushAsync()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Closes the notification connection.
    /// </summary>
    protected virtual Task CloseNotificationConnection_ManualAsync()
    {
      return Task.CompletedTask;
    }

    /// <summary>
    /// Enable notifications
    /// </summary>
    /// <param name="settings">The settings. A reference will be captured</param>
    public void EnableNotifications(NotificationSettings settings)
    {
      // These checks run before any state changes, so a rejected call leaves the manager as it
      // was. At least one of each callback pair must be set; the sync or async poll path decides
      // which one is used.
      if(settings == null)
      {
        throw new ArgumentNullException(nameof(settings));
      }
      if(settings.Callback == null && settings.CallbackAsync == null)
      {
        throw new Exception("no callback configured");
      }
      if(settings.NotificationActionProvider == null && settings.NotificationActionProviderAsync == null)
      {
        throw new Exception("no notification action provider configured");
      }
      if(_isEnabled)
      {
        throw new InvalidOperationException("Notifications are already enabled");
      }
      if(_shouldStop)
      {
        throw new InvalidOperationException("Notifications are stopping");
      }

      // Assigned before the refresh, because RefreshActionHelper reads the provider from
      // _settings.
      _settings = settings;
      // The initial refresh records the token's user and app and builds _actionHelper without
      // calling the server. False means the provider returned null.
      if(!RefreshActionHelper(true))
      {
        throw new InvalidOperationException("No connection provider for notifications");
      }

      // The server issues the client id; a null or empty id counts as failure.
      _clientId = CreateProxy(_actionHelper).EnableNotifcations(settings.ConnectionType);
      if(String.IsNullOrEmpty(_clientId))
      {
        throw new Exception("EnableNotifcations failed");
      }

      Logging.CSClientNotificationManager.NotificationsEnabledEvent.Log(_clientId, _appId);

      // Enabled is set before the connection starts and rolled back if that throws. A failed init
      // therefore leaves the manager disabled, though _clientId and _settings keep their new
      // values.
      _isEnabled = true;
      try
      {
        InitNotificationConnection();
      }
      catch
      {
        _isEnabled = false;
        throw;
      }
    }

    /// <summary>
    /// Enable notifications
    /// </summary>
    /// <param name="settings">The settings. A reference will be captured</param>
    public async Task EnableNotificationsAsync(NotificationSettings settings)
    {
      // Same checks and steps as EnableNotifications, using the async refresh and the async proxy.
      if(settings == null)
      {
        throw new ArgumentNullException(nameof(settings));
      }
      if(settings.Callback == null && settings.CallbackAsync == null)
      {
        throw new Exception("no callback configured");
      }
      if(settings.NotificationActionProvider == null && settings.NotificationActionProviderAsync == null)
      {
        throw new Exception("no notification action provider configured");
      }
      if(_isEnabled)
      {
        throw new InvalidOperationException("Notifications are already enabled");
      }
      if(_shouldStop)
      {
        throw new InvalidOperationException("Notifications are stopping");
      }

      _settings = settings;
      // The async refresh prefers NotificationActionProviderAsync and falls back to the
      // synchronous provider.
      if(!await RefreshActionHelperAsync(true).ConfigureAwait(false))
      {
        throw new InvalidOperationException("No connection provider for notifications");
      }

      _clientId = await CreateAsyncProxy(_actionHelper).EnableNotifcationsAsync(settings.ConnectionType).ConfigureAwait(false);
      if(String.IsNullOrEmpty(_clientId))
      {
        throw new Exception("EnableNotifcations failed");
      }

      Logging.CSClientNotificationManager.NotificationsEnabledEvent.Log(_clientId, _appId);

      _isEnabled = true;
      try
      {
        await InitNotificationConnectionAsync().ConfigureAwait(false);
      }
      catch
      {
        _isEnabled = false;
        throw;
      }
    }

    /// <summary>
    /// Resume notifications
    /// </summary>
    /// <param name="clientId">The client id</param>
    /// <param name="settings">The settings</param>
    public void ResumeNotifications(String clientId, NotificationSettings settings)
    {
      // Resume reuses a client id the caller kept from an earlier Enable instead of asking the
      // server for a new one.
      if(String.IsNullOrEmpty(clientId))
      {
        throw new ArgumentNullException(nameof(clientId));
      }
      if(settings == null)
      {
        throw new ArgumentNullException(nameof(settings));
      }
      if(settings.Callback == null && settings.CallbackAsync == null)
      {
        throw new Exception("no callback configured");
      }
      if(settings.NotificationActionProvider == null && settings.NotificationActionProviderAsync == null)
      {
        throw new Exception("no notification action provider configured");
      }
      if(_isEnabled)
      {
        throw new InvalidOperationException("Notifications are already enabled");
      }
      if(_shouldStop)
      {
        throw new InvalidOperationException("Notifications are stopping");
      }

      _settings = settings;

      // The initial refresh makes no server call, so nothing checks this id during resume.
      _clientId = clientId;
      if(!RefreshActionHelper(true))
      {
        throw new InvalidOperationException("No connection provider for notifications");
      }

      Logging.CSClientNotificationManager.ResumeNotificationsEvent.Log(_clientId, _appId);

      _isEnabled = true;
      try
      {
        InitNotificationConnection();
      }
      catch
      {
        _isEnabled = false;
        throw;
      }
    }

    /// <summary>
    /// Resume notifications
    /// </summary>
    /// <param name="clientId">The client id</param>
    /// <param name="settings">The settings </param>
    public async Task ResumeNotificationsAsync(String clientId, NotificationSettings settings)
    {
      if(String.IsNullOrEmpty(clientId))
      {
        throw new ArgumentNullException(nameof(clientId));
      }
      if(settings == null)
      {
        throw new ArgumentNullException(nameof(settings));
      }
      if(settings.Callback == null && settings.CallbackAsync == null)
      {
        throw new Exception("no callback configured");
      }
      if(settings.NotificationActionProvider == null && settings.NotificationActionProviderAsync == null)
      {
        throw new Exception("no notification action provider configured");
      }
      if(_isEnabled)
      {
        throw new InvalidOperationException("Notifications are already enabled");
      }
      if(_shouldStop)
      {
        throw new InvalidOperationException("Notifications are stopping");
      }

      _settings = settings;

      _clientId = clientId;
      if(!await RefreshActionHelperAsync(true).ConfigureAwait(false))
      {
        throw new InvalidOperationException("No connection provider for notifications");
      }

      Logging.CSClientNotificationManager.ResumeNotificationsEvent.Log(_clientId, _appId);

      _isEnabled = true;
      try
      {
        await InitNotificationConnectionAsync().ConfigureAwait(false);
      }
      catch
      {
        _isEnabled = false;
        throw;
      }
    }

    /// <summary>
    /// Dispatches on ConnectionType to the overridable init hook. Both init wrappers use it, and so
    /// does a refresh that had to re-enable.
    /// </summary>
    private void InitNotificationConnectionInternal()
    {
      switch(_settings.ConnectionType)
      {
        case NotificationConnectionType.Poll:
          InitNotificationConnection_Poll();
          break;
        case NotificationConnectionType.Push:
          InitNotificationConnection_Push();
          break;
        case NotificationConnectionType.Manual:
          InitNotificationConnection_Manual();
          break;
        default:
          throw new NotSupportedException(_settings.ConnectionType.ToString());
      }
    }

    /// <summary>
    /// Initializes the notification connection for <see cref="NotificationConnectionType.Poll"/>.
    /// </summary>
    /// <remarks>
    /// Starts the poll thread.
    /// </remarks>
    protected virtual void InitNotificationConnection_Poll()
    {
      // Poll connections require PollNotificationSettings; any other settings type fails this cast
      // with InvalidCastException.
      var poll = (PollNotificationSettings)_settings;

      // Intervals under one second are rejected: 500 ms gives TotalSeconds 0.5 and throws, while
      // exactly 1 s passes.
      if(poll.PollInterval.TotalSeconds < 1)
      {
        throw new InvalidOperationException("Minimum poll interval: 1 second");
      }

      var isFlowSuppressed = false;

      // A loop that is already running keeps going. This is what happens when a refresh re-enables
      // under a new client id, since the loop reads _clientId on every poll.
      if(_pollThread != null)
      {
        return;
      }

      // A new token source for each loop start; the close path disposes it and sets it to null.
      _signal = new CancellationTokenSource();

      // UseAsync selects the loop. RunPollThread blocks a pool thread in Monitor.Wait, while
      // RunPollThreadAsync awaits Task.Delay.
      if(!poll.UseAsync)
      {
        Action runPollThread = RunPollThread;

        try
        {
          // Suppressing flow keeps the long-lived loop from capturing the caller's
          // ExecutionContext, such as AsyncLocal values. Flow is restored only if this call
          // suppressed it, because RestoreFlow throws when flow is not suppressed.
          if(!ExecutionContext.IsFlowSuppressed())
          {
            ExecutionContext.SuppressFlow();
            isFlowSuppressed = true;
          }

          _pollThread = Task.Run(runPollThread);
        }
        finally
        {
          if(isFlowSuppressed)
          {
            ExecutionContext.RestoreFlow();
          }
        }
      }
      else
      {
        // Same flow suppression as the synchronous branch, but it starts the async loop.
        Func<Task> runPollThread = RunPollThreadAsync;

        try
        {
          if(!ExecutionContext.IsFlowSuppressed())
          {
            ExecutionContext.SuppressFlow();
            isFlowSuppressed = true;
          }

          _pollThread = Task.Run(runPollThread);
        }
        finally
        {
          if(isFlowSuppressed)
          {
            ExecutionContext.RestoreFlow();
          }
        }
      }
    }

    protected virtual void InitNotificationConnection_Push()
    {
      throw new NotSupportedException();
    }

    protected virtual void InitNotificationConnection_Manual()
    {
      // nothing
    }

    /// <summary>
    /// Initialization is synchronous for every connection type, so the async wrapper completes at
    /// once.
    /// </summary>
    protected Task InitNotificationConnectionAsync()
    {
      InitNotificationConnectionInternal();
      return Task.CompletedTask;
    }

    protected void InitNotificationConnection()
    {
      InitNotificationConnectionInternal();
    }

    /// <summary>
    /// Keeps the loop alive: any exception that escapes PollThread is logged, and the loop starts
    /// again by calling this method. PollImpl catches poll failures itself, so the exceptions that
    /// reach here come from elsewhere in the loop, such as an overridden PollThread.
    /// </summary>
    private void RunPollThread()
    {
      try
      {
        PollThread();
      }
      catch(Exception ex)
      {
        Logging.CSClientNotificationManager.PollClientNotificationsErrorEvent.Log(_clientId, ex.Message, ex);

        RunPollThread();
      }
    }

    /// <summary>
    /// Async twin: a failed loop is logged and started again by awaiting this method.
    /// </summary>
    private async Task RunPollThreadAsync()
    {
      try
      {
        await PollThreadAsync().ConfigureAwait(false);
      }
      catch(Exception ex)
      {
        Logging.CSClientNotificationManager.PollClientNotificationsErrorEvent.Log(_clientId, ex.Message, ex);

        await RunPollThreadAsync().ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Each pass checks for stop, waits up to PollInterval or until close pulses the monitor,
    /// checks for stop again, then polls. The second check keeps a close that arrives during the
    /// wait from causing one more poll.
    /// </summary>
    protected virtual void PollThread()
    {
      while(true)
      {
        if(_shouldStop)
        {
          return;
        }

        lock(_pollLock)
        {
          // Monitor.Wait releases _pollLock while it waits. Its result, pulsed or timed out, is
          // discarded because only _shouldStop decides whether to go on.
          _ = Monitor.Wait(_pollLock, ((PollNotificationSettings)_settings).PollInterval);
        }

        if(_shouldStop)
        {
          return;
        }

        PollImpl();
      }
    }

    /// <summary>
    /// Same shape as PollThread, with a cancellable delay instead of a monitor wait. Wrapping the
    /// delay in Task.WhenAny lets a cancelled delay finish the wait without throwing, so close just
    /// ends the wait and the following stop check exits.
    /// </summary>
    protected virtual async Task PollThreadAsync()
    {
      while(true)
      {
        if(_shouldStop)
        {
          return;
        }

        // Delay syncs back to original context when awaited with await statement
        await Task.WhenAny(Task.Delay(((PollNotificationSettings)_settings).PollInterval, _signal.Token)).NoSync();

        if(_shouldStop)
        {
          return;
        }

        await PollAsyncImpl().ConfigureAwait(false);
      }
    }
    
    /// <summary>
    /// Builds a helper from the provider's connection information, with default settings when none
    /// are given; a supplied settings object is modified in place. The client id comes from a
    /// lambda that reads _clientId each time it is called, so helpers built earlier see a new id
    /// after a re-enable.
    /// </summary>
    private ClientActionHelper CreateActionHelper(ClientActionHelperConnectionInformation connectionInformation)
    {
      if(connectionInformation == null)
      {
        throw new ArgumentNullException(nameof(connectionInformation));
      }

      var settings = connectionInformation.Settings ?? new ClientActionHelperSettings();
      settings.NotificationClientProvider = () => _clientId;

      return new ClientActionHelper(connectionInformation.ConnectionProvider, connectionInformation.TokenProvider, settings);
    }

    /// <summary>
    /// Runs the refresh under _syncRoot2, so it cannot interleave with subscription changes or
    /// another refresh.
    /// </summary>
    private Boolean RefreshActionHelper(Boolean isInitialRequest)
    {
      using(_syncRoot2.LockSync())
      {
        return RefreshActionHelperInternal(isInitialRequest);
      }
    }

    private async Task<Boolean> RefreshActionHelperAsync(Boolean isInitialRequest)
    {
      using(await _syncRoot2.LockAsync().ConfigureAwait(false))
      {
        return await RefreshActionHelperAsyncInternal(isInitialRequest)
          .ConfigureAwait(false);
      }
    }

    private String GetClaimValue(ISecurityToken identity, String claimType)
    {
      return identity.GetClaimValue(claimType);
    }

    /// <summary>
    /// Checks the token from the provider and installs a new action helper. It returns false and
    /// closes the manager when the provider yields null. It throws when the token is not
    /// self-delegated or, on a later refresh, when its user or app differs from the first token.
    /// </summary>
    private Boolean RefreshActionHelperInternalShared(NotificationActionRequired provider, Boolean isInitialRequest)
    {
      // Cleared first, because the provider has already been told about the expiry and a new token
      // is about to be installed.
      _isExpired = false;

      if(provider == null)
      {
        // Closed as if from the poll loop, so there is no server disable call and no wait on the
        // loop task here.
        Close(isPollThread: true);
        return false;
      }

      // Only tokens whose delegate-mode claim equals UserDelegateTypes.Self (ordinal comparison)
      // are accepted.
      if(!String.Equals(UserDelegateTypes.Self, GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/delegateMode"), StringComparison.Ordinal))
      {
        throw new InvalidOperationException("Enable notifications with an initial token only");
      }

      var appId = GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/appId");
      // The first refresh fixes the user and app that every later token must match.
      if(isInitialRequest)
      {
        _initialIdentity = GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/userid");
        _appId = appId;
      }
      else
      {
        var userId = GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/userid");
        if(!String.Equals(_initialIdentity, userId, StringComparison.Ordinal))
        {
          throw new InvalidOperationException("Failed to refresh notification subscriptions, identity mismatch. initial identity: " + _initialIdentity + " current identity: " +
                                              userId);
        }

        if(!String.Equals(_appId, appId, StringComparison.Ordinal))
        {
          throw new InvalidOperationException("Failed to refresh notification subscriptions, app mismatch. initial app: " + _appId + " current app: " + appId);
        }
      }

      Logging.CSClientNotificationManager.RefreshedNotificationActionProviderEvent.Log(appId,
                                                                                      GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenid"));

      // Updated on every refresh; token subscriptions are compared against this value.
      _initialTokenId = GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

      // Only the timestamp of the decoded token reference is used. It becomes the expiry that
      // drives the ten-minute refresh check.
      new TokenReference(GetClaimValue(provider.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference")).DecodeReference(out _, out _, out _, out long timestamp, out _);
      _expirationDateTime = CommonUtility.GetDateTimeFromTimestamp(timestamp);

      // The new helper replaces the old one for all later proxy calls.
      _actionHelper = CreateActionHelper(provider.ConnectionInformation);

      return true;
    }

    /// <summary>
    /// Synchronous refresh: calls the provider and installs the helper; on a later refresh it also
    /// restores the server registration and replays the subscriptions. This path needs the
    /// synchronous NotificationActionProvider even when an async one is set.
    /// </summary>
    private Boolean RefreshActionHelperInternal(Boolean isInitialRequest)
    {
      if(_settings.NotificationActionProvider == null)
      {
        throw new Exception("no notification action provider configured");
      }

      if(!isInitialRequest)
      {
        Logging.CSClientNotificationManager.RefreshNotificationActionProviderEvent.Log(_clientId);
      }
      // IsExpired tells the provider whether the last poll failed with a token fault.
      var provider = _settings.NotificationActionProvider(new NotificationActionRequiredEventArgs
      {
        IsExpired = _isExpired,
      });
      
      if(!RefreshActionHelperInternalShared(provider, isInitialRequest))
      {
        return false;
      }

      // The initial request only checks and records the token. Subscriptions exist only after
      // enabling, so replay applies to later refreshes.
      if(!isInitialRequest)
      {
        // Token subscriptions whose provider returns null are collected here and removed after the
        // loops, because removing from _tokenSubscriptions while enumerating it would throw.
        var toRemove = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);

        var proxy = CreateProxy(_actionHelper);
        // Resume asks the server to keep the current client id. If it refuses, a new id is
        // obtained, and every remembered subscription is subscribed again instead of resumed.
        if(!proxy.ResumeNotifications(_clientId))
        {
          Logging.CSClientNotificationManager.ResumeNotificationsFailedEvent.Log(_clientId);

          // resume failed, call enable
          _clientId = proxy.EnableNotifcations(_settings.ConnectionType);
          if(String.IsNullOrEmpty(_clientId))
          {
            throw new Exception("EnableNotifcations failed");
          }
          Logging.CSClientNotificationManager.NotificationsEnabledEvent.Log(_clientId, _appId);

          // If a poll loop is already running, this returns without starting another, and the loop
          // uses the new _clientId on its next poll.
          InitNotificationConnection();

          // Subscribe non token based
          foreach(var subscription in _subscriptions)
          {
            // Null marks an unfiltered subscription; otherwise each filter is subscribed on its
            // own. Failures are logged and the replay continues.
            if(subscription.Value == null)
            {
              Logging.CSClientNotificationManager.SubscribeNotificationEvent.Log(_clientId, subscription.Key);
              if(!proxy.SubscribeNotification(_clientId, subscription.Key))
              {
                Logging.CSClientNotificationManager.FailedToSubscribeNotificationEvent.Log(_clientId, subscription.Key);
              }
            }
            else
            {
              foreach(var filter in subscription.Value)
              {
                Logging.CSClientNotificationManager.SubscribeNotificationWithFilterEvent.Log(_clientId, subscription.Key, filter);
                if(!proxy.SubscribeNotificationWithFilter(_clientId, subscription.Key, filter))
                {
                  Logging.CSClientNotificationManager.FailedToSubscribeNotificationWithFilterEvent.Log(_clientId, subscription.Key, filter);
                }
              }
            }
          }

          // Subscribe token based
          foreach(var subscription in _tokenSubscriptions)
          {
            foreach(var kv in subscription.Value)
            {
              // Each token subscription's provider is asked for a current token; a null answer
              // drops that subscription.
              var helper = kv.Value(new NotificationActionRequiredEventArgs { });
              if(helper == null)
              {
                if(!toRemove.TryGetValue(subscription.Key, out var set))
                {
                  set = new HashSet<String>(StringComparer.Ordinal);
                  toRemove.Add(subscription.Key, set);
                }

                set.Add(kv.Key);
                continue;
              }

              var tokenInitialTokenId = GetClaimValue(helper.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

              // A token from a different initial token stops the whole refresh with an exception.
              // Entries replayed before it stay replayed.
              if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
              {
                throw new InvalidOperationException(
                    "Failed to refresh notifcation subscriptions. Token subsription does match initial token.");
              }

              Logging.CSClientNotificationManager.SubscribeNotificationWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              // Token subscriptions go through a helper built from their own connection
              // information, not through _actionHelper.
              var tokenProxy = CreateProxy(CreateActionHelper(helper.ConnectionInformation));
              if(!tokenProxy.SubscribeNotificationWithFilter(_clientId, subscription.Key, kv.Key))
              {
                Logging.CSClientNotificationManager.FailedToSubscribeNotificationWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              }
            }
          }
        }
        else
        {
          // Resume non token based
          foreach(var subscription in _subscriptions)
          {
            // Resume path: the same walk as above, but it asks the server to resume each
            // subscription under the unchanged client id.
            if(subscription.Value == null)
            {
              Logging.CSClientNotificationManager.ResumeNotificationSubscriptionEvent.Log(_clientId, subscription.Key);
              if(!proxy.ResumeNotificationSubscription(_clientId, subscription.Key))
              {
                Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionEvent.Log(_clientId, subscription.Key);
              }
            }
            else
            {
              foreach(var filter in subscription.Value)
              {
                Logging.CSClientNotificationManager.ResumeNotificationSubscriptionWithFilterEvent.Log(_clientId, subscription.Key, filter);
                if(!proxy.ResumeNotificationSubscriptionWithFilter(_clientId, subscription.Key, filter))
                {
                  Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithFilterEvent.Log(_clientId, subscription.Key, filter);
                }
              }
            }
          }

          // Resume token based
          foreach(var subscription in _tokenSubscriptions)
          {
            foreach(var kv in subscription.Value)
            {
              var helper = kv.Value(new NotificationActionRequiredEventArgs { });
              if(helper == null)
              {
                if(!toRemove.TryGetValue(subscription.Key, out var set))
                {
                  set = new HashSet<String>(StringComparer.Ordinal);
                  toRemove.Add(subscription.Key, set);
                }

                set.Add(kv.Key);
                continue;
              }
              var tokenInitialTokenId = GetClaimValue(helper.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

              if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
              {
                throw new InvalidOperationException(
                    "Failed to refresh notifcation subscriptions. Token subsription does match initial token.");
              }

              Logging.CSClientNotificationManager.ResumeNotificationSubscriptionWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              var tokenProxy = CreateProxy(CreateActionHelper(helper.ConnectionInformation));
              if(!tokenProxy.ResumeNotificationSubscriptionWithFilter(_clientId, subscription.Key, kv.Key))
              {
                Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              }
            }
          }
        }

        // Removes the entries whose provider returned null. An inner dictionary left empty stays
        // in place under its notification type.
        foreach(var remove in toRemove)
        {
          if(_tokenSubscriptions.TryGetValue(remove.Key, out var dict))
          {
            foreach(var key in remove.Value)
            {
              dict.Remove(key);
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Async refresh with the same steps. It prefers NotificationActionProviderAsync and uses the
    /// synchronous provider only when the async one is null.
    /// </summary>
    private async Task<Boolean> RefreshActionHelperAsyncInternal(Boolean isInitialRequest)
    {
      if(!isInitialRequest)
      {
        Logging.CSClientNotificationManager.RefreshNotificationActionProviderEvent.Log(_clientId);
      }

      NotificationActionRequired provider;
      if(_settings.NotificationActionProviderAsync != null)
      {
        provider = await _settings.NotificationActionProviderAsync(new NotificationActionRequiredEventArgs
        {
          IsExpired = _isExpired,
        }).ConfigureAwait(false);
      }
      else
      {
        if(_settings.NotificationActionProvider == null)
        {
          throw new Exception("no notification action provider configured");
        }

        provider = _settings.NotificationActionProvider(new NotificationActionRequiredEventArgs
        {
          IsExpired = _isExpired,
        });
      }

      if(!RefreshActionHelperInternalShared(provider, isInitialRequest))
      {
        return false;
      }

      if(!isInitialRequest)
      {
        var toRemove = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);

        var proxy = CreateAsyncProxy(_actionHelper);
        // Same choice between resume and re-enable as the synchronous refresh.
        if(!await proxy.ResumeNotificationsAsync(_clientId).ConfigureAwait(false))
        {
          Logging.CSClientNotificationManager.ResumeNotificationsFailedEvent.Log(_clientId);

          // resume failed, call enable
          _clientId = await proxy.EnableNotifcationsAsync(_settings.ConnectionType).ConfigureAwait(false);
          if(String.IsNullOrEmpty(_clientId))
          {
            throw new Exception("EnableNotifcations failed");
          }

          Logging.CSClientNotificationManager.NotificationsEnabledEvent.Log(_clientId, _appId);

          await InitNotificationConnectionAsync().ConfigureAwait(false);

          // Subscribe non token based
          foreach(var subscription in _subscriptions)
          {
            if(subscription.Value == null)
            {
              Logging.CSClientNotificationManager.SubscribeNotificationEvent.Log(_clientId, subscription.Key);
              if(!await proxy.SubscribeNotificationAsync(_clientId, subscription.Key).ConfigureAwait(false))
              {
                Logging.CSClientNotificationManager.FailedToSubscribeNotificationEvent.Log(_clientId, subscription.Key);
              }
            }
            else
            {
              foreach(var filter in subscription.Value)
              {
                Logging.CSClientNotificationManager.SubscribeNotificationWithFilterEvent.Log(_clientId, subscription.Key, filter);
                if(!await proxy.SubscribeNotificationWithFilterAsync(_clientId, subscription.Key, filter).ConfigureAwait(false))
                {
                  Logging.CSClientNotificationManager.FailedToSubscribeNotificationWithFilterEvent.Log(_clientId, subscription.Key, filter);
                }
              }
            }
          }

          // Subscribe token based
          foreach(var subscription in _tokenSubscriptions)
          {
            foreach(var kv in subscription.Value)
            {
              var helper = kv.Value(new NotificationActionRequiredEventArgs { });
              if(helper == null)
              {
                if(!toRemove.TryGetValue(subscription.Key, out var set))
                {
                  set = new HashSet<String>(StringComparer.Ordinal);
                  toRemove.Add(subscription.Key, set);
                }

                set.Add(kv.Key);
                continue;
              }

              var tokenInitialTokenId = GetClaimValue(helper.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

              if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
              {
                throw new InvalidOperationException(
                    "Failed to refresh notifcation subscriptions. Token subsription does match initial token.");
              }

              Logging.CSClientNotificationManager.SubscribeNotificationWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              var tokenProxy = CreateAsyncProxy(CreateActionHelper(helper.ConnectionInformation));
              if(!await tokenProxy.SubscribeNotificationWithFilterAsync(_clientId, subscription.Key, kv.Key).ConfigureAwait(false))
              {
                Logging.CSClientNotificationManager.FailedToSubscribeNotificationWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              }
            }
          }
        }
        else
        {
          // Resume non token based
          foreach(var subscription in _subscriptions)
          {
            if(subscription.Value == null)
            {
              Logging.CSClientNotificationManager.ResumeNotificationSubscriptionEvent.Log(_clientId, subscription.Key);
              if(!await proxy.ResumeNotificationSubscriptionAsync(_clientId, subscription.Key).ConfigureAwait(false))
              {
                Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionEvent.Log(_clientId, subscription.Key);
              }
            }
            else
            {
              foreach(var filter in subscription.Value)
              {
                Logging.CSClientNotificationManager.ResumeNotificationSubscriptionWithFilterEvent.Log(_clientId, subscription.Key, filter);
                if(!await proxy.ResumeNotificationSubscriptionWithFilterAsync(_clientId, subscription.Key, filter).ConfigureAwait(false))
                {
                  Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithFilterEvent.Log(_clientId, subscription.Key, filter);
                }
              }
            }
          }

          // Resume token based
          foreach(var subscription in _tokenSubscriptions)
          {
            foreach(var kv in subscription.Value)
            {
              var helper = kv.Value(new NotificationActionRequiredEventArgs { });
              if(helper == null)
              {
                if(!toRemove.TryGetValue(subscription.Key, out var set))
                {
                  set = new HashSet<String>(StringComparer.Ordinal);
                  toRemove.Add(subscription.Key, set);
                }

                set.Add(kv.Key);
                continue;
              }

              var tokenInitialTokenId = GetClaimValue(helper.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");
              if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
              {
                throw new InvalidOperationException(
                    "Failed to refresh notifcation subscriptions. Token subsription does match initial token.");
              }

              Logging.CSClientNotificationManager.ResumeNotificationSubscriptionWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              var tokenProxy = CreateAsyncProxy(CreateActionHelper(helper.ConnectionInformation));
              if(!await tokenProxy.ResumeNotificationSubscriptionWithFilterAsync(_clientId, subscription.Key, kv.Key)
                                  .ConfigureAwait(false))
              {
                Logging.CSClientNotificationManager.FailedToResumeNotificationSubscriptionWithTokenEvent.Log(_clientId, subscription.Key, kv.Key);
              }
            }
          }
        }

        // Same deferred removal as the synchronous path.
        foreach(var remove in toRemove)
        {
          if(_tokenSubscriptions.TryGetValue(remove.Key, out var dict))
          {
            foreach(var key in remove.Value)
            {
              dict.Remove(key);
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Poll notifications.
    /// </summary>
    public void Poll()
    {
      // Manual polling is allowed only for Manual connections that are enabled and not stopping.
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }
      if(_shouldStop)
      {
        throw new InvalidOperationException("Notifications are stopping");
      }

      if(_settings.ConnectionType != NotificationConnectionType.Manual)
      {
        throw new InvalidOperationException("Manual poll is not supported");
      }

      PollImpl();

      // If the first poll hit a token fault, PollImpl moved the expiry to now. This second poll
      // therefore refreshes first, passing IsExpired true, and then polls with the new token.
      if(_isExpired)
      {
        PollImpl();
      }
    }

    /// <summary>
    /// Runs one poll and swallows its exceptions after logging them. A token fault from the server
    /// moves the expiry to now and marks the token expired, so the next poll refreshes before it
    /// polls.
    /// </summary>
    protected void PollImpl()
    {
      try
      {
        PollInternal();
      }
      catch(Exception ex)
      {
        if(ex is HttpConnectionProviderException connectionException && connectionException.ServiceFault is CSTokenExceptionFault)
        {
          _expirationDateTime = DateTime.UtcNow;
          _isExpired = true;
        }

        Logging.CSClientNotificationManager.PollNotificationsFailedEvent.Log(ex.Message, ex);
      }
    }

    /// <summary>
    /// Async twin with the same fault handling.
    /// </summary>
    protected async Task PollAsyncImpl()
    {
      try
      {
        await PollAsyncInternal().ConfigureAwait(false);
      }
      catch(Exception ex)
      {
        if(ex is HttpConnectionProviderException connectionException && connectionException.ServiceFault is CSTokenExceptionFault)
        {
          _expirationDateTime = DateTime.UtcNow;
          _isExpired = true;
        }

        Logging.CSClientNotificationManager.PollNotificationsFailedEvent.Log(ex.Message, ex);
      }
    }

    private void PollInternal()
    {
      // Refreshes from ten minutes before the expiry: with expiry T, a poll at T minus 9 minutes
      // refreshes and one at T minus 11 minutes does not. False means the provider returned null
      // and the manager was closed, so nothing is polled.
      if(DateTime.UtcNow >= _expirationDateTime.Subtract(TimeSpan.FromMinutes(10)))
      {
        if(!RefreshActionHelper(false))
        {
          return;
        }
      }

      List<ClientNotification> notifications;
      // EnableHostChanged switches to PollNotifications2, whose result also carries a host
      // identifier.
      if(_settings.EnableHostChanged)
      {
        var result = CreateProxy(_actionHelper).PollNotifications2(_clientId);
        if(result == null)
        {
          throw new Exception("Poll failed");
        }
        notifications = result.Notifications;

        if(_hostIdentifier == null)
        {
          _hostIdentifier = result.HostIdentifier;
        }
        else if(!String.Equals(_hostIdentifier, result.HostIdentifier, StringComparison.Ordinal))
        {
          // Stored before the callback runs, so if the checks below throw, the next poll does not
          // report the same change again.
          _hostIdentifier = result.HostIdentifier;

          // The synchronous poll path can call only HostChanged, so settings with only
          // HostChangedAsync throw here.
          if(_settings.HostChangedAsync != null && _settings.HostChanged == null)
          {
            throw new Exception("No synchronous callback available");
          }

          if(_settings.HostChanged == null)
          {
            throw new Exception("no callback configured");
          }
          _settings.HostChanged();
        }
      }
      else
      {
        notifications = CreateProxy(_actionHelper).PollNotifications(_clientId);
        if(notifications == null)
        {
          throw new Exception("Poll failed");
        }
      }

      // Notifications go to Callback in list order, and an empty list calls nothing. An exception
      // from a callback stops the rest of this batch and is logged by PollImpl.
      foreach(var notification in notifications)
      {
        if(_settings.CallbackAsync != null && _settings.Callback == null)
        {
          throw new Exception("No synchronous callback available");
        }

        if(_settings.Callback == null)
        {
          throw new Exception("no callback configured");
        }
        _settings.Callback(notification);
      }
    }

    /// <summary>
    /// Async poll with the same expiry check and host tracking. It prefers the async callbacks and
    /// falls back to the synchronous ones.
    /// </summary>
    private async Task PollAsyncInternal()
    {
      if(DateTime.UtcNow >= _expirationDateTime.Subtract(TimeSpan.FromMinutes(10)))
      {
        if(!await RefreshActionHelperAsync(false).ConfigureAwait(false))
        {
          return;
        }
      }

      List<ClientNotification> notifications;
      if(_settings.EnableHostChanged)
      {
        var result = await CreateAsyncProxy(_actionHelper).PollNotifications2Async(_clientId).ConfigureAwait(false);
        if(result == null)
        {
          throw new Exception("Poll failed");
        }

        notifications = result.Notifications;

        if(_hostIdentifier == null)
        {
          _hostIdentifier = result.HostIdentifier;
        }
        else if(!String.Equals(_hostIdentifier, result.HostIdentifier, StringComparison.Ordinal))
        {
          _hostIdentifier = result.HostIdentifier;

          if(_settings.HostChangedAsync != null)
          {
            var task = _settings.HostChangedAsync();
            // A null task from the callback counts as completed.
            if(task != null)
            {
              await task.ConfigureAwait(false);
            }
          }
          else
          {
            if(_settings.HostChanged == null)
            {
              throw new Exception("no callback configured");
            }
            _settings.HostChanged();
          }
        }
      }
      else
      {
        notifications = await CreateAsyncProxy(_actionHelper).PollNotificationsAsync(_clientId).ConfigureAwait(false);
        if(notifications == null)
        {
          throw new Exception("Poll failed");
        }
      }

      foreach(var notification in notifications)
      {
        // CallbackAsync is used when both are set, and a null task it returns is skipped.
        if(_settings.CallbackAsync != null)
        {
          var task = _settings.CallbackAsync(notification);
          if(task != null)
          {
            await task.ConfigureAwait(false);
          }
        }
        else
        {
          if(_settings.Callback == null)
          {
            throw new Exception("no callback configured");
          }
          _settings.Callback(notification);
        }
      }
    }

    /// <summary>
    /// Create a service proxy
    /// </summary>
    public T Service<T>()
    {
      // Returns a service proxy from the current helper, refreshing first from ten minutes before
      // expiry. If that refresh got a null provider, the manager is already closed, which is why
      // this throws.
      if(DateTime.UtcNow >= _expirationDateTime.Subtract(TimeSpan.FromMinutes(10)))
      {
        if(!RefreshActionHelper(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      return _actionHelper.Service<T>();
    }

    /// <summary>
    /// Create a service proxy
    /// </summary>
    public async ValueTask<T> ServiceAsync<T>()
    {
      // Async twin; only the refresh is awaited, and the proxy is still created synchronously from
      // the helper.
      if(DateTime.UtcNow >= _expirationDateTime.Subtract(TimeSpan.FromMinutes(10)))
      {
        if(!await RefreshActionHelperAsync(false).ConfigureAwait(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      return _actionHelper.Service<T>();
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. No filter is applied.
    /// </summary>
    public void SubscribeToNotification(string notificationType)
    {
      // Runs under _syncRoot2, so it cannot interleave with a refresh that is replaying
      // _subscriptions.
      using(_syncRoot2.LockSync())
      {
        SubscribeToNotificationInternal(notificationType);
      }
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. No filter is applied.
    /// </summary>
    public async Task SubscribeToNotificationAsync(String notificationType)
    {
      using(await _syncRoot2.LockAsync().ConfigureAwait(false))
      {
        await SubscribeToNotificationAsyncInternal(notificationType).ConfigureAwait(false);
      }
    }

    private void SubscribeToNotificationInternal(string notificationType)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      // Any existing entry for the type, filtered or not, makes this call do nothing. It does not
      // turn a filtered subscription into an unfiltered one.
      if(_subscriptions.ContainsKey(notificationType))
      {
        return;
      }

      // Unlike polling, subscribing refreshes only after the expiry has actually passed, not ten
      // minutes before it.
      if(DateTime.UtcNow >= _expirationDateTime)
      {
        if(!RefreshActionHelper(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      // The server must accept the subscription before it is remembered, so a failure leaves
      // _subscriptions unchanged.
      if(!CreateProxy(_actionHelper).SubscribeNotification(_clientId, notificationType))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationEvent.Log(_clientId, notificationType);

      // A null value records an unfiltered subscription.
      _subscriptions.Add(notificationType, null);
    }

    private async Task SubscribeToNotificationAsyncInternal(String notificationType)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      if(_subscriptions.ContainsKey(notificationType))
      {
        return;
      }

      if(DateTime.UtcNow >= _expirationDateTime)
      {
        if(!await RefreshActionHelperAsync(false).ConfigureAwait(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      if(!await CreateAsyncProxy(_actionHelper).SubscribeNotificationAsync(_clientId, notificationType).ConfigureAwait(false))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationEvent.Log(_clientId, notificationType);

      _subscriptions.Add(notificationType, null);
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. Filter the notifications by applying a token.
    /// </summary>
    public void SubscribeToFilteredNotification(string notificationType, string filterToken)
    {
      using(_syncRoot2.LockSync())
      {
        SubscribeToFilteredNotificationInternal(notificationType, filterToken);
      }
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. Filter the notifications by applying a token.
    /// </summary>
    public async Task SubscribeToFilteredNotificationAsync(String notificationType, String filterToken)
    {
      using(await _syncRoot2.LockAsync().ConfigureAwait(false))
      {
        await SubscribeToFilteredNotificationAsyncInternal(notificationType, filterToken).ConfigureAwait(false);
      }
    }

    private void SubscribeToFilteredNotificationInternal(string notificationType, string filterToken)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      // Returns early when the type is already unfiltered (null value) or already has this filter.
      // With {type: {a}}, filter a returns here, while filter b subscribes and adds b.
      if(_subscriptions.TryGetValue(notificationType, out var filters) && (filters == null || filters.Contains(filterToken)))
      {
        return;
      }

      if(DateTime.UtcNow >= _expirationDateTime)
      {
        if(!RefreshActionHelper(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      if(!CreateProxy(_actionHelper).SubscribeNotificationWithFilter(_clientId, notificationType, filterToken))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationWithFilterEvent.Log(_clientId, notificationType, filterToken);

      // Creates the filter set the first time the type is used.
      if(!_subscriptions.ContainsKey(notificationType))
      {
        _subscriptions.Add(notificationType, new HashSet<string>());
      }

      if(!_subscriptions[notificationType].Contains(filterToken))
      {
        _subscriptions[notificationType].Add(filterToken);
      }
    }

    private async Task SubscribeToFilteredNotificationAsyncInternal(String notificationType, String filterToken)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      if(_subscriptions.TryGetValue(notificationType, out var filters) && (filters == null || filters.Contains(filterToken)))
      {
        return;
      }

      if(DateTime.UtcNow >= _expirationDateTime)
      {
        if(!await RefreshActionHelperAsync(false).ConfigureAwait(false))
        {
          throw new InvalidOperationException("Notification manager is closed");
        }
      }

      if(!await CreateAsyncProxy(_actionHelper).SubscribeNotificationWithFilterAsync(_clientId, notificationType, filterToken).ConfigureAwait(false))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationWithFilterEvent.Log(_clientId, notificationType, filterToken);

      if(!_subscriptions.ContainsKey(notificationType))
      {
        _subscriptions.Add(notificationType, new HashSet<String>());
      }

      if(!_subscriptions[notificationType].Contains(filterToken))
      {
        _subscriptions[notificationType].Add(filterToken);
      }
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. Filter the notifications by applying a token. The provider is used to determine the ip and appserver to send
    /// the notifications to.
    /// </summary>
    public void SubscribeToFilteredNotificationWithToken(string notificationType, string filterToken, Func<NotificationActionRequiredEventArgs, NotificationActionRequired> helper)
    {
      using(_syncRoot2.LockSync())
      {
        SubscribeToFilteredNotificationWithTokenInternal(notificationType, filterToken, helper);
      }
    }

    /// <summary>
    /// Subscribe to notifications of the specified type. Filter the notifications by applying a token. The provider is used to determine the ip and appserver to send
    /// the notifications to.
    /// </summary>
    public async Task SubscribeToFilteredNotificationWithTokenAsync(String notificationType, String filterToken, Func<NotificationActionRequiredEventArgs, NotificationActionRequired> helper)
    {
      using(await _syncRoot2.LockAsync().ConfigureAwait(false))
      {
        await SubscribeToFilteredNotificationWithTokenAsyncInternal(notificationType, filterToken, helper).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Token-based subscribe: the caller's provider supplies a token whose connection carries the
    /// server call. The provider is stored so a refresh can ask it again.
    /// </summary>
    private void SubscribeToFilteredNotificationWithTokenInternal(string notificationType, string filterToken,
                                                                  Func<NotificationActionRequiredEventArgs, NotificationActionRequired> helper)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      // Deduplicated by type and filter token; a second call with the same pair keeps the first
      // provider.
      if(_tokenSubscriptions.ContainsKey(notificationType) && _tokenSubscriptions[notificationType].ContainsKey(filterToken))
      {
        return;
      }

      // Called with empty args, so IsExpired is false here, unlike the main provider call during a
      // refresh.
      var actionRequired = helper(new NotificationActionRequiredEventArgs { });
      if(actionRequired == null)
      {
        throw new InvalidOperationException("SubscribeToFilteredNotificationWithToken(): NotificationActionRequired == null");
      }

      var tokenInitialTokenId = GetClaimValue(actionRequired.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

      // The token must come from the same initial token as the manager's own; otherwise nothing is
      // subscribed.
      if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
      {
        throw new InvalidOperationException("Token subsription does match initial token.");
      }

      // The server call uses the manager's client id, but a helper built from the token's
      // connection information.
      if(!CreateProxy(CreateActionHelper(actionRequired.ConnectionInformation)).SubscribeNotificationWithFilter(_clientId, notificationType, filterToken))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationWithTokenEvent.Log(_clientId, notificationType, filterToken);

      // Inner dictionaries use ordinal comparison, like the outer one.
      if(!_tokenSubscriptions.ContainsKey(notificationType))
      {
        _tokenSubscriptions.Add(notificationType, new Dictionary<string, Func<NotificationActionRequiredEventArgs, NotificationActionRequired>>(StringComparer.Ordinal));
      }

      if(!_tokenSubscriptions[notificationType].ContainsKey(filterToken))
      {
        _tokenSubscriptions[notificationType].Add(filterToken, helper);
      }
    }

    private async Task SubscribeToFilteredNotificationWithTokenAsyncInternal(String notificationType, String filterToken, Func<NotificationActionRequiredEventArgs, NotificationActionRequired> helper)
    {
      if(!_isEnabled)
      {
        throw new InvalidOperationException("Notifications are not enabled");
      }

      if(_tokenSubscriptions.ContainsKey(notificationType) && _tokenSubscriptions[notificationType].ContainsKey(filterToken))
      {
        return;
      }

      var actionRequired = helper(new NotificationActionRequiredEventArgs { });
      if(actionRequired == null)
      {
        throw new InvalidOperationException("SubscribeToFilteredNotificationWithToken(): NotificationActionRequired == null");
      }

      var tokenInitialTokenId = GetClaimValue(actionRequired.Identity, "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId");

      if(!String.Equals(_initialTokenId, tokenInitialTokenId, StringComparison.Ordinal))
      {
        throw new InvalidOperationException("Token subsription does match initial token.");
      }

      if(!await CreateAsyncProxy(CreateActionHelper(actionRequired.ConnectionInformation)).SubscribeNotificationWithFilterAsync(_clientId, notificationType, filterToken).ConfigureAwait(false))
      {
        throw new Exception("Subscribe failed");
      }

      Logging.CSClientNotificationManager.SubscribeNotificationWithTokenEvent.Log(_clientId, notificationType, filterToken);

      if(!_tokenSubscriptions.ContainsKey(notificationType))
      {
        _tokenSubscriptions.Add(notificationType, new Dictionary<String, Func<NotificationActionRequiredEventArgs, NotificationActionRequired>>(StringComparer.Ordinal));
      }

      if(!_tokenSubscriptions[notificationType].ContainsKey(filterToken))
      {
        _tokenSubscriptions[notificationType].Add(filterToken, helper);
      }
    }

    /// <summary>
    /// Create the notification service proxy.
    /// </summary>
    protected virtual INotificationSubscriptionService CreateProxy(ClientActionHelper helper)
    {
      // Overridable factory for the synchronous service proxy. Every server call in this class
      // goes through it or its async twin.
      return helper.Service<INotificationSubscriptionService>();
    }
    
    /// <summary>
    /// Create the notification service proxy.
    /// </summary>
    protected virtual INotificationSubscriptionServiceAsync CreateAsyncProxy(ClientActionHelper helper)
    {
      return helper.Service<INotificationSubscriptionServiceAsync>();
    }
  }
}
