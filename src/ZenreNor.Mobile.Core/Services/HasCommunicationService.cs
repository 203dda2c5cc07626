/*
 * Manages the client action helpers through which the app calls server services at three levels:
 * an unauthenticated one backed by a service account token, a user one and a patient one, each
 * bound to one token reference. InitializeConnectionAsync must run first, because it builds the
 * connection provider that every later helper is created from and subscribes to unreachable-server
 * messages. Setting a user or patient token builds a helper whose exception handler checks for
 * server token faults and for token expiry. Either check can clear the user token, run the session
 * invalidation on the UI thread once, and then raise SecurityTokenInvalidatedEvent. When context
 * filters are enabled and the filter changes, the user and patient helpers are swapped for helpers
 * holding a token requested for the current context filter role.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using ZenreNor.PlatformServices.Shared.Utilities;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Core.Services
{
#pragma warning disable CA1001
	/// <summary>
	/// Implements both a public and an internal interface; the internal one exposes the three
	/// helpers, the sid of the current user token and the request options provider.
	/// </summary>
	internal sealed class HasCommunicationService : IHasCommunicationService, IInternalHasCommunicationService, IDisposable
#pragma warning restore CA1001
	{
		/// <summary>
		/// These services are looked up in the locator on every access and are not cached by this
		/// class.
		/// </summary>
		private IDeviceInfo DeviceInfo => ServiceLocator.Default.GetService<IDeviceInfo>();
		private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();
		private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();
		private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
		private IMessagingService MessagingService => ServiceLocator.Default.GetOptionalService<IMessagingService>();
		private IApplicationVersionRetriever ApplicationVersionRetriever => ServiceLocator.Default.GetOptionalService<IApplicationVersionRetriever>();
		/// <summary>
		/// A null _userToken means no live user session. Helpers compare their captured copy with
		/// it to tell late failures of an ended session apart.
		/// </summary>
		private TokenReference _patientToken;
		private TokenReference _userToken;
		/// <summary>
		/// Filled with a new Guid on the first request for the correlation id, then reused for the
		/// life of the instance.
		/// </summary>
		private Guid _unauthenticatedGuid = Guid.Empty;
		private Guid _authenticatedGuid = Guid.Empty;
		private readonly Func<ConnectionInfo, ClientActionHelperConnectionProvider> _connectionProviderGenerator;
		private readonly ISecurityTokenRequestOptionsProvider _securityTokenRequestOptionsProvider;
		/// <summary>
		/// Set while a token invalidation is in progress, so a second failing call does not start
		/// another one. It is volatile so every thread reads its latest value.
		/// </summary>
		private volatile bool _isHandling = false;
		/// <summary>
		/// Lets the sign-out alert run once. Only SetUserTokenAsync and SetPatientTokenAsync rearm
		/// it.
		/// </summary>
		private bool _executingSignedOutAlert = false;
		/// <summary>
		/// Key placed in an exception's Data to mark a failure from an ended session;
		/// HandleServerCannotBeReachedAsync skips exceptions that carry it.
		/// </summary>
		private const string EndedSessionDataKey = "EndedSession";

		/// <summary>
		/// A token that expired 2 hours ago gets the token-expired reason; one that expired 30
		/// hours ago gets an empty reason.
		/// </summary>
		private readonly TimeSpan _invalidationNotificationPeriod = TimeSpan.FromHours(24);

		public HasCommunicationService([NotNull] Func<ConnectionInfo, ClientActionHelperConnectionProvider> connectionProviderGenerator, [NotNull] ICryptoService cryptoService)
		{
			if (connectionProviderGenerator == null)
			{
				throw new ArgumentNullException(nameof(connectionProviderGenerator));
			}

			if (cryptoService == null)
			{
				throw new ArgumentNullException(nameof(cryptoService));
			}

			_connectionProviderGenerator = connectionProviderGenerator;

			// Without a private key there are no request options, so InitializeConnectionAsync
			// creates neither the service account provider nor the unauthenticated helper.
			if (ApplicationInfo.PrivateApplicationKey != null)
			{
				_securityTokenRequestOptionsProvider = new SecurityTokenRequestOptionsProvider();
			}

			if (ApplicationInfo.ContextFiltersEnabled)
			{
				// Rebuilds the user and patient helpers each time the selected filter changes.
				ServiceLocator.Default.GetService<IContextFilterService>().SelectedContextFilterChanged += SelectedContextFilterChanged;
			}
		}

		private async Task SelectedContextFilterChanged(object sender, EventArgs e)
		{
			await CreateAuthenticatedClientActionHelpersWithContextFilterRoleIfNeededAsync();
		}

		private async Task CreateAuthenticatedClientActionHelpersWithContextFilterRoleIfNeededAsync()
		{
			// The user helper is rebuilt first, then the patient helper. Each is replaced only
			// when a role token was obtained; otherwise it is kept as it is.
			AuthenticatedClientActionHelper = await CreateClientActionHelperWithContextFilterRoleIfNeededAsync(AuthenticatedClientActionHelper);
			await CreatePatientClientActionHelperWithContextFilterRoleIfNeededAsync();
		}

		private async Task CreatePatientClientActionHelperWithContextFilterRoleIfNeededAsync()
		{
			PatientClientActionHelper = await CreateClientActionHelperWithContextFilterRoleIfNeededAsync(PatientClientActionHelper);
		}

		private async Task<ClientActionHelper> CreateClientActionHelperWithContextFilterRoleIfNeededAsync(ClientActionHelper actionHelper)
		{
			// A null helper, meaning that level is not set up yet, or disabled filters return the
			// input unchanged.
			if (actionHelper != null && ApplicationInfo.ContextFiltersEnabled)
			{
				HiXObjectReference contextFilterRoleHiXObjectReference = null;
				IObjectModel contextFilterRoleObject = ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterRole();
				// A missing or void role leaves the reference null, and the availability check and
				// the token request are then made with null.
				if (contextFilterRoleObject != null && !contextFilterRoleObject.ObjectId.IsVoid)
				{
					contextFilterRoleHiXObjectReference = contextFilterRoleObject.ObjectId;
				}

				// If the role service caller is not available, the existing helper is returned
				// unchanged.
				bool contextFilterRoleServiceCallerAvailable = await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ISecurityTokenRepository>().GetTokenForContextFilterRoleServiceCaller(contextFilterRoleHiXObjectReference).IsAvailableAsync();
				if (contextFilterRoleServiceCallerAvailable)
				{
					// The role token is requested through the current helper, so it is derived
					// from that helper's user or patient token.
					ReceivedSecurityToken receivedSecurityToken = await actionHelper.GetTokenForContextFilterRoleAsync(contextFilterRoleHiXObjectReference, _securityTokenRequestOptionsProvider.SecurityTokenRequestOptions);
					return CreateClientActionHelper(receivedSecurityToken);
				}
			}

			return actionHelper;
		}

		private ClientActionHelper CreateClientActionHelper(ReceivedSecurityToken receivedSecurityToken)
		{
			// The new helper is keyed by the token reference carried in a claim of the received
			// token.
			TokenReference tokenReference = new TokenReference(receivedSecurityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference"));
			ClientActionHelperSettings settings = CreateClientActionHelperSettings(tokenReference);
			// The settings capture the current _userToken as the session marker, so this helper
			// belongs to the session that is live at this moment.
			return new ClientActionHelper(ConnectionProvider, new SingleTokenReferenceProvider(tokenReference), settings);
		}

		private async Task HandleServerCannotBeReachedAsync(ServerCannotBeReachedMessage msg)
		{
			if (msg.Exception != null)
			{
				// Failures marked by an ended session's exception handler are ignored, and so are
				// exceptions that are not HTTP connection exceptions.
				if (msg.Exception is HttpConnectionProviderException httpConnectionProviderException && !httpConnectionProviderException.Data.Contains(EndedSessionDataKey))
				{
					LogService.LogWarning(httpConnectionProviderException.Message, httpConnectionProviderException.StackTrace);
					await HandleHttpConnectionProviderExceptionAsync(httpConnectionProviderException);
				}
			}
		}

		private bool ConnectionInitialized { get; set; }

		public bool IsInitialized => ConnectionInitialized;

		/// <summary>
		/// Only drops references through CloseConnection. It cancels no token and removes no
		/// subscription.
		/// </summary>
		public void Dispose()
		{
			CloseConnection();
		}

		#region(Service proxy)

		internal TService GetService<TService>(ClientActionHelperLevel level) where TService : class
		{
			ClientActionHelper actionHelper = GetClientActionHelper(level);
			// Returns null when the helper for that level has not been created yet.
			return actionHelper?.Service<TService>();
		}

		public ClientActionHelper GetClientActionHelper(ClientActionHelperLevel level)
		{
			switch (level)
			{
				case ClientActionHelperLevel.None:
					return UnauthenticatedClientActionHelper;
				case ClientActionHelperLevel.User:
					return AuthenticatedClientActionHelper;
				case ClientActionHelperLevel.Patient:
					return PatientClientActionHelper;
				default:
					throw new ArgumentException($"{nameof(ClientActionHelperLevel)} {level} is not supported", nameof(level));
			}
		}

		#endregion

		#region (Initialization)

		/// <summary>
		/// The message subscription is made on every call. The work then runs through Task.Run and
		/// returns early once ConnectionInitialized is set, so the provider is built only once.
		/// </summary>
		Task IHasCommunicationService.InitializeConnectionAsync(ConnectionInfo connectionInfo)
		{
			MessagingService.Subscribe<ServerCannotBeReachedMessage>(this, async msg =>
			{
				await HandleServerCannotBeReachedAsync(msg);
			});

			return Task.Run(() =>
			{
				if (ConnectionInitialized)
				{
					return;
				}

				ConnectionProvider = _connectionProviderGenerator(connectionInfo);

				ClientActionHelperSettings settings = CreateUnauthenticatedClientActionHelperSettings();

				if (_securityTokenRequestOptionsProvider != null)
				{
					ServiceAccountTokenProvider = new ServiceAccountTokenProvider(ConnectionProvider, settings, ApplicationInfo.ApplicationId, _securityTokenRequestOptionsProvider.PrivateKey, _securityTokenRequestOptionsProvider.SecurityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.ToArray(), ApplicationInfo.AudienceUri, ApplicationInfo.ApplicationVersion);
					// Without request options, UnauthenticatedClientActionHelper stays null until
					// SetServiceAccountTokenAsync sets one.
					UnauthenticatedClientActionHelper = ServiceAccountTokenProvider.CreateActionHelper(settings);
				}

				// Set last, so IsInitialized reports true only after the provider and helpers have
				// been assigned.
				ConnectionInitialized = true;
			});
		}

		/// <summary>
		/// Unauthenticated helpers carry a correlation id and a user agent but no exception
		/// handler, so their failures trigger no sign-out.
		/// </summary>
		private ClientActionHelperSettings CreateUnauthenticatedClientActionHelperSettings()
		{
			return new ClientActionHelperSettings
			{
				ClientCorrelationProvider = GetUnauthenticatedClientCorreltationProvider,
				UserAgentProvider = GetUserAgentProvider
			};
		}

		private string GetUserAgentProvider()
		{
			string[] agentInfo =
			{
				ApplicationInfo.ApplicationId ??"",
				ApplicationVersionRetriever.Version ?? "",
				$"{DeviceInfo.DevicePlatform} {DeviceInfo.SystemVersion}",
				DeviceInfo.DeviceManufacturer + " " + DeviceInfo.DeviceModel + " " + DeviceInfo.SystemArchitecture,
			};

			// Empty parts are dropped and the rest are joined with slashes, with none after the
			// last part. For example, id A, an empty version, platform P 5 and device M X Y give
			// A/P 5/M X Y. The comparison with the last part is by value, so an earlier part equal
			// to it also gets no slash.
			return string.Join("",
				agentInfo.Where(info => !string.IsNullOrEmpty(info)).Select(info => info.Equals(agentInfo.Last()) ? info : info + "/")
			);
		}

		#endregion

		#region(Patient switching)

		/// <summary>
		/// Authentication comes before the credentials are built, because the credentials read
		/// _userToken.Reference.
		/// </summary>
		async Task<bool> IHasCommunicationService.GetEmergencyPatientSecurityTokenAsync([NotNull] string patientId, string reason)
		{
			await AuthenticatePatientTokenAsync();
			SelectPatientAuthenticationTokenProvider provider = GetEmergencyPatientAuthenticationTokenProvider(patientId, reason);
			return await SetPatientActionHelperAsync(provider);
		}

		async Task<bool> IHasCommunicationService.GetPatientSecurityTokenAsync([NotNull] string patientId)
		{
			await AuthenticatePatientTokenAsync();
			SelectPatientAuthenticationTokenProvider provider = CreateSelectPatientAuthenticationTokenProvider(patientId);
			return await SetPatientActionHelperAsync(provider);
		}

		private async Task AuthenticatePatientTokenAsync()
		{
			// Authenticates at most once. If the user is still not authenticated afterwards, the
			// caller gets an InvalidOperationException.
			if (!AuthenticationService.IsAuthenticated)
			{
				await AuthenticationService.AuthenticateAsync();
				if (!AuthenticationService.IsAuthenticated)
				{
					throw new InvalidOperationException("Unable to resolve patient security token without appropriate authentication.");
				}
			}
		}

		private async Task<bool> SetPatientActionHelperAsync(
			SelectPatientAuthenticationTokenProvider tokenProvider)
		{
			var serviceCaller = PatientAuthenticationServiceCaller(tokenProvider);
			// A null token returns false and leaves the patient token and patient helper
			// unchanged.
			ReceivedSecurityToken receivedSecurityToken = await serviceCaller.ExecuteAsync().WithActivityIndicatorAsync();

			if (receivedSecurityToken == null)
			{
				return false;
			}

			_patientToken = new TokenReference(receivedSecurityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference"));

			PatientClientActionHelper = CreateClientActionHelper(receivedSecurityToken);
			// The helper just built may then be swapped for a role-based one when context filters
			// apply.
			await CreatePatientClientActionHelperWithContextFilterRoleIfNeededAsync();
			return true;
		}

		/// <summary>
		/// Builds a patient helper for the caller without storing it or the patient token on this
		/// service, unlike the patient switching methods above.
		/// </summary>
		async Task<ClientActionHelper> IInternalHasCommunicationService.CreatePatientClientActionHelperAsync(string patientId, PatientAuthenticationSettings settings)
		{
			if (patientId == null)
			{
				throw new ArgumentNullException(nameof(patientId));
			}

			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			await AuthenticatePatientTokenAsync();

			// Emergency credentials are used only when the flag is set and a non-blank reason is
			// given; otherwise a normal patient selection is made.
			SelectPatientAuthenticationTokenProvider provider = settings.IsEmergencyProcedure && !String.IsNullOrWhiteSpace(settings.EmergencyReason) ?
				GetEmergencyPatientAuthenticationTokenProvider(patientId, settings.EmergencyReason)
				: CreateSelectPatientAuthenticationTokenProvider(patientId);

			ReceivedSecurityToken receivedSecurityToken = await PatientAuthenticationServiceCaller(provider).ExecuteAsync().WithActivityIndicatorAsync();

			if (receivedSecurityToken == null)
			{
				return null;
			}

			ClientActionHelper patientClientActionHelper = CreateClientActionHelper(receivedSecurityToken);
			patientClientActionHelper = await CreateClientActionHelperWithContextFilterRoleIfNeededAsync(patientClientActionHelper);

			return patientClientActionHelper;
		}

		private ClientActionHelperSettings CreateClientActionHelperSettings([NotNull] TokenReference token)
		{
			// The user token of the session the helper belongs to: a call of an ended session (logged
			// off, its token cleared and cancelled) that is refused late, after the user has logged on
			// again, signs out nothing of the next session.
			TokenReference sessionToken = _userToken;
			return new ClientActionHelperSettings()
			{
				ExceptionHandler = async e =>
				{
					// If the user token has been cleared or replaced since this helper was built,
					// the failure is only marked and nothing else happens.
					if (sessionToken != _userToken)
					{
						// Marked, so the unreachable-server message that the call's caller sends
						// next signs out nothing either.
						e.Exception.Data[EndedSessionDataKey] = true;
						return;
					}

					try
					{
						// The server fault check runs first. Then the helper's own token is
						// checked for expiry, which can invalidate the session even after a
						// failure that is not a token fault.
						await CheckHttpExceptionsAsync(e);
						await IsTokenExpiredAsync(token);
					}
					finally
					{
						// Resets the guard after handling, so a later failure is handled again.
						_isHandling = false;
					}
				},
				UserAgentProvider = GetUserAgentProvider
			};
		}
		#endregion

		#region (Event/ token handling)

		public void CloseConnection()
		{
			// Tokens and the message subscription are kept, so InitializeConnectionAsync must run
			// again before any helper is rebuilt.
			ConnectionProvider = null;
			ServiceAccountTokenProvider = null;
			UnauthenticatedClientActionHelper = null;
			AuthenticatedClientActionHelper = null;
			PatientClientActionHelper = null;
			ConnectionInitialized = false;
		}

		public async Task CancelUserTokenAsync()
		{
			// Without connectivity nothing happens and _userToken stays set.
			if (_userToken != null && ServiceLocator.Default.GetService<IConnectivityService>().HasCellularOrWifiConnectivity())
			{
				LogService.LogNotice("Token cancelled " + GetTokenInfo(_userToken), new StackTrace(2, true).ToString());
				_userToken = null; // User token must be set to null to avoid key set timeouts

				if (AuthenticatedClientActionHelper != null)
				{
					try
					{
						if (AuthenticatedClientActionHelper != null)
						{
							// The token is cancelled through the helper that holds it. Failures
							// are logged and swallowed, so the logoff carries on.
							await AuthenticatedClientActionHelper.CancelSecurityTokenAsync().ConfigureAwait(false);
						}
					}
					catch (Exception exception)
					{
						LogService.LogException(exception);
					}
				}
			}
		}

		public async Task CancelPatientTokenAsync()
		{
			// The token is cleared before cancelling. Unlike the user variant, an exception from
			// the cancel call reaches the caller.
			if (_patientToken != null)
			{
				_patientToken = null;
				if (PatientClientActionHelper != null)
				{
					await PatientClientActionHelper.CancelSecurityTokenAsync();
				}
			}
		}

		public async Task SetUserTokenAsync([NotNull] TokenReference token)
		{
			_userToken = token;
			_executingSignedOutAlert = false; //HLK-1415 after new token is given, it needs to be able to open an alert when the token becomes invalidated again

			ClientActionHelperSettings settings = CreateClientActionHelperSettings(token);
			AuthenticatedClientActionHelper = new ClientActionHelper(ConnectionProvider, new SingleTokenReferenceProvider(token), settings);

			// The helper just built may at once be replaced by a role-based one.
			await CreateAuthenticatedClientActionHelpersWithContextFilterRoleIfNeededAsync();
		}

		public async Task SetPatientTokenAsync([NotNull] TokenReference token)
		{
			_patientToken = token;
			_executingSignedOutAlert = false; //HLK-1415 after new token is given, it needs to be able to open an alert when the token becomes invalidated again

			ClientActionHelperSettings settings = CreateClientActionHelperSettings(token);
			PatientClientActionHelper = new ClientActionHelper(ConnectionProvider, new SingleTokenReferenceProvider(token), settings);

			// Rebuilds both the user helper and the patient helper for the context filter role.
			await CreateAuthenticatedClientActionHelpersWithContextFilterRoleIfNeededAsync();
		}

		public Task SetServiceAccountTokenAsync([NotNull] TokenReference token)
		{
			ClientActionHelperSettings settings = CreateUnauthenticatedClientActionHelperSettings();
			// Replaces the unauthenticated helper with one that uses this token.
			// ConnectionProvider must already exist.
			UnauthenticatedClientActionHelper = new ClientActionHelper(ConnectionProvider, new SingleTokenReferenceProvider(token), settings);
			return Task.CompletedTask;
		}

		private async Task CheckHttpExceptionsAsync(ClientActionHelperExceptionEventArgs e)
		{
			if (e.Exception is HttpConnectionProviderException httpConnectionProviderException)
			{
				if (httpConnectionProviderException.HttpCode.HasValue)
				{
					// Statuses from 400 to 599 are logged as warnings and other statuses as
					// notices. Every HTTP connection exception then goes to the fault handler.
					if (httpConnectionProviderException.HttpCode >= 400 && httpConnectionProviderException.HttpCode < 600)
					{
						LogService.LogWarning($"HTTP error: {httpConnectionProviderException.Message} with status: {httpConnectionProviderException.HttpCode}", httpConnectionProviderException.StackTrace);
					}
					else
					{
						LogService.LogNotice($"HTTP error: {httpConnectionProviderException.Message} with status: {httpConnectionProviderException.HttpCode}");
					}
				}
				else
				{
					LogService.LogWarning("HTTP error: " + httpConnectionProviderException.Message + " with unknown status", httpConnectionProviderException.StackTrace);
				}

				await HandleHttpConnectionProviderExceptionAsync(httpConnectionProviderException);
			}
			else
			{
				LogService.LogWarning("HTTP error: " + e.Exception.Message, e.Exception.StackTrace);
			}
		}

		private async Task<bool> IsTokenExpiredAsync([NotNull] TokenReference token)
		{
			if (token == null)
			{
				LogService.LogException(new ArgumentNullException(nameof(token)));
			}

			DateTime expirationTime = GetTokenExpirationDate(token);
			// A token expiring at 10:00:30 that is checked at 09:59:45 counts as expired, because
			// it falls within the next minute. A null token gets MinValue and so counts as expired
			// unless a handling is in progress.
			if (expirationTime < DateTime.UtcNow.AddMinutes(1) && !_isHandling)
			{
				// A missing token (the log-off cleared it) counts as expired, but its session has ended: it signs out
				// nothing more, so the log-on page shown stays with what is typed (a second one would replace it).
				if (token == null)
					return true;

				_isHandling = true;
				try
				{
					// Positive once the expiry has passed. It is negative for a token in its last
					// minute, which is below the 24 hour period and so shows the expired reason.
					TimeSpan? expirationTimeSpan = (DateTime.UtcNow - expirationTime);
					// Cleared before the event so that other helpers' handlers treat their
					// failures as coming from an ended session.
					_userToken = null;
					await InvokeSecurityTokenInvalidatedEventAsync(token, expirationTimeSpan);

					return true;
				}
				finally
				{
					_isHandling = false;
				}
			}
			return false;
		}

		public Task<bool> IsUserTokenExpiredAsync()
		{
			return IsTokenExpiredAsync(_userToken);
		}

		private async Task HandleHttpConnectionProviderExceptionAsync(HttpConnectionProviderException httpConnectionProviderException)
		{
			// Returns at once while another invalidation is in progress, so concurrent failures
			// lead to one sign-out.
			if (_isHandling)
			{
				return;
			}

			// Only a token fault from the server signs the user out, and only while a user token is
			// set: a call of a session that was logged off (the log-off clears and cancels its token)
			// is refused after the log-on page shows, and signs out nothing more. Other HTTP errors
			// are logged and nothing else happens.
			if (httpConnectionProviderException.ServiceFault?.GetType() == typeof(CSTokenExceptionFault) && _userToken != null)
			{
				_isHandling = true;
				try
				{
					// Kept for the log before the field is cleared. Clearing it first makes late
					// failures of other helpers count as coming from an ended session.
					TokenReference expiredUserToken = _userToken;
					_userToken = null;
					await InvokeSecurityTokenInvalidatedEventAsync(expiredUserToken);
				}
				finally
				{
					_isHandling = false;
				}
			}
		}

		string IInternalHasCommunicationService.UserTokenId
		{
			get
			{
				TokenReference token = _userToken;
				if (token == null)
				{
					return null;
				}

				string sid;
				// The third decoded part is the sid; the other parts are discarded.
				token.DecodeReference(out _, out _, out sid, out _, out _);
				return sid;
			}
		}

		private DateTime GetTokenExpirationDate([NotNull] TokenReference token)
		{
			if (token == null)
			{
				LogService.LogException(new ArgumentNullException(nameof(token)));
				return DateTime.MinValue; // 'Invalid' token
			}

			token.DecodeReference(out _, out _, out _, out long expirationDate, out _);
			// The fourth decoded part is the expiry timestamp, which is converted to a DateTime.
			return CommonUtility.GetDateTimeFromTimestamp(expirationDate);
		}

		#endregion

		#region (Service callers)

		/// <summary>
		/// The request goes through an online-only call, because requesting the patient token needs
		/// the server.
		/// </summary>
		private ServiceCaller<ReceivedSecurityToken> PatientAuthenticationServiceCaller(SelectPatientAuthenticationTokenProvider authenticationTokenProvider)
		{
			return new ServiceCaller<ReceivedSecurityToken>(
				new OnlineServiceCall<ReceivedSecurityToken>(
					new RequestSecurityTokenServiceCallDefinition(
						authenticationTokenProvider,
						_securityTokenRequestOptionsProvider
					)
				)
			);
		}

		#endregion

		#region (Authentication/ Authorization)

		private AuthenticationTokenProvider<HiXUserCredentials> CreateAuthenticationTokenProvider(string username, string password)
		{
			// Creates the authentication token provider using auth string
			HiXUserCredentials credentials = new HiXUserCredentials();
			credentials.Username = username;
			credentials.Password = password;

			// The authentication token provider implements IAuthenticationTokenProvider
			// It handles the communication with the token provider token provider service
			return new AuthenticationTokenProvider<HiXUserCredentials>(
				ApplicationInfo.AuthenticationMethodId,
				credentials);
		}

		/// <summary>
		/// Reads _userToken.Reference, so a user token must be set. AuthenticatePatientTokenAsync
		/// runs before every call of this method in the code above.
		/// </summary>
		private SelectPatientAuthenticationTokenProvider CreateSelectPatientAuthenticationTokenProvider(string patientId)
		{
			return new SelectPatientAuthenticationTokenProvider(
				new SelectPatientCredentials()
				{
					PatientId = patientId,
					TokenReference = _userToken.Reference
				});
		}

		private SelectPatientAuthenticationTokenProvider GetEmergencyPatientAuthenticationTokenProvider(string patientId, string reason)
		{
			SelectPatientAuthenticationTokenProvider authenticationTokenProvider = CreateSelectPatientAuthenticationTokenProvider(patientId);

			// Adds emergency settings with the reason on top of normal patient selection
			// credentials.
			authenticationTokenProvider.Credentials.EmergencyBreakthroughSettings = new EmergencyBreakthroughSettings();
			authenticationTokenProvider.Credentials.EmergencyBreakthroughSettings.EmergencyProcedureReason = reason;

			return authenticationTokenProvider;
		}

		#endregion

		#region (Events/ delegates)


		ClientActionHelper IInternalHasCommunicationService.UnauthenticatedClientActionHelper => UnauthenticatedClientActionHelper;

		ClientActionHelper IInternalHasCommunicationService.AuthenticatedClientActionHelper => AuthenticatedClientActionHelper;

		ClientActionHelper IInternalHasCommunicationService.PatientClientActionHelper => PatientClientActionHelper;

		/// <summary>
		/// Each helper is null until it is created, and CloseConnection resets all three.
		/// </summary>
		internal ClientActionHelper UnauthenticatedClientActionHelper { get; private set; }
		internal ClientActionHelper AuthenticatedClientActionHelper { get; private set; }
		internal ClientActionHelper PatientClientActionHelper { get; private set; }

		public ClientActionHelperConnectionProvider ConnectionProvider { get; private set; }
		public ServiceAccountTokenProvider ServiceAccountTokenProvider { get; private set; }

		private Guid GetUnauthenticatedClientCorreltationProvider()
		{
			if (_unauthenticatedGuid == Guid.Empty)
			{
				_unauthenticatedGuid = Guid.NewGuid();
			}

			return _unauthenticatedGuid;
		}

		private Guid GetAuthenticatedClientCorreltationProvider()
		{
			if (_authenticatedGuid == Guid.Empty)
			{
				_authenticatedGuid = Guid.NewGuid();
			}

			return _authenticatedGuid;
		}

		/// <summary>
		/// Raised after the UI-thread invalidation has finished and the unreachable-server
		/// subscription has been removed.
		/// </summary>
		public event EventHandler SecurityTokenInvalidatedEvent;

		private async Task InvokeSecurityTokenInvalidatedEventAsync(TokenReference token, TimeSpan? expirationTimeSpan = null)
		{
			// Blocks a second alert. It is not reset here, only when a new user or patient token
			// is set.
			if (!_executingSignedOutAlert)
			{
				_executingSignedOutAlert = true;

				TaskCompletionSource<bool> alertFinished = new TaskCompletionSource<bool>();
				// The finally block completes alertFinished even if the invalidation throws, so
				// the awaiting code below is always released once the UI work ends.
				ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(async () =>
				{
					try
					{
						if (expirationTimeSpan != null && expirationTimeSpan < _invalidationNotificationPeriod)
						{
							await AuthenticationService.InvalidateCurrentSessionAsync(ResourceService.GetResource("Authentication", "AuthenticationReasonTokenExpired"));
						}
						else
						{
							await AuthenticationService.InvalidateCurrentSessionAsync("");
						}
					}
					finally
					{
						alertFinished.TrySetResult(true);
					}
				});

				string log = ResourceService.GetResource("Authentication", "SessionExpired");
				if (token != null)
				{
					log += Environment.NewLine + GetTokenInfo(token);
				}

				LogService.LogWarning(log, new StackTrace(2, true).ToString());
				await alertFinished.Task;
				// Unsubscribed so that unreachable-server messages after sign-out no longer reach
				// the handler; InitializeConnectionAsync subscribes again.
				MessagingService.Unsubscribe<ServerCannotBeReachedMessage>(this);
				SecurityTokenInvalidatedEvent?.Invoke(this, EventArgs.Empty);
			}
		}

		private string GetTokenInfo(TokenReference token)
		{
			// Builds the log text from the sid and the expiry time, which are used in the
			// cancellation and sign-out log messages.
			token.DecodeReference(out _, out _, out string sid, out long expirationDate, out _);
			DateTime limit = GetTokenExpirationDate(token);
			return $"token: {sid} geldig tot {limit}";
		}

		string IInternalHasCommunicationService.GetTokenInfo(TokenReference token)
		{
			return GetTokenInfo(token);
		}

		ISecurityTokenRequestOptionsProvider IInternalHasCommunicationService.SecurityTokenRequestOptionsProvider => _securityTokenRequestOptionsProvider;

		#endregion
	}
}
