/*
 * Base for HiX log-ons. It restores a stored session when one is still valid. Otherwise it shows a
 * log-on page and, on success, hands the token to the communication service, stores the session
 * and announces completion. The session sits in secure storage under one app-scoped key, with its
 * token encrypted using key settings scoped to environment and user. A one-slot SemaphoreSlim
 * keeps the token setup after log-on from overlapping the log-off teardown. Invalidation clears
 * credentials and the stored session, then sends log-off messages and waits for collected work,
 * token cancellation and connection close.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Migration;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Core.Authentication
{
	public abstract class HasAuthenticationMethod : AuthenticationMethod
	{
		protected const string ResourceGroupName = "Authentication";

		#region Properties

		/// <summary>
		/// A single-slot lock shared by AuthenticateAsync and HandleLogOffTasksAsync; each releases
		/// it in finally.
		/// </summary>
		protected SemaphoreSlim AuthenticationExclusivityLock { get; } = new SemaphoreSlim(1);

		protected Func<IViewViewModelPair> ViewViewModelPairGenerator { get; }

		/// <summary>
		/// The scope is built from environment name, environment ID and user name.
		/// StoreHiXSessionAsync and RestoreActiveSessionAsync must therefore pass credentials with
		/// the same three values to get the same key settings.
		/// </summary>
		private EncryptionKeyStorageSettings GetEncryptionKeyStorageSettings(HiXCredentials credentials)
		{
			return new EncryptionKeyStorageSettings(
				"HiXCredentialsEncryptionKeyStorageKey",
				EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination,
				new StorageScope(credentials.EnvironmentName, credentials.EnvironmentId, credentials.Username, StorageScopeType.User)
			);
		}

		#endregion

		public HasAuthenticationMethod(Func<IViewViewModelPair> viewViewModelPairGenerator)
		{
			ViewViewModelPairGenerator = viewViewModelPairGenerator;
		}

		/// <summary>
		/// Checks in this order: a stored session, then an already-authenticated service, then the
		/// log-on page. An already-authenticated service returns false, not true, so a composite
		/// caller stops there.
		/// </summary>
		public override async Task<bool> AuthenticateAsync()
		{
			bool isAuthenticated = false;

			// Authenticate with stored active session
			if (await HasActiveSessionAsync())
			{
				isAuthenticated = await RestoreActiveSessionAsync();
				return isAuthenticated;
			}

			// User is already authenticated
			if (ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated)
				return false;

			// Show Authentication page
			var authenticationViewModelPair = ViewViewModelPairGenerator();
			((IAuthenticationViewModel)authenticationViewModelPair.ViewModel).AuthenticationMethod = this;
			// Awaits the bool result of the log-on page. The view model was given this instance
			// just above so it can call back into it.
			isAuthenticated = await NavigationService.SetRootPageWithNavigation<bool>(authenticationViewModelPair);

			await AuthenticationExclusivityLock.WaitAsync();
			try
			{
				if (isAuthenticated)
				{
					// The token is applied before the log-on group step. When a group is returned,
					// the credentials are rebuilt with the group object IDs joined as the log-on
					// group name, and the token is applied again.
					await UserLoggedOnAsync(HixCredentials);

					if (ApplicationInfo.LogOnGroupsEnabled)
					{
						var logOnGroup = await LogOnWithLogOnGroup();

						if (logOnGroup != null)
						{
							HixCredentials = new HiXCredentials(HixCredentials.UserId,
								HixCredentials.Username, string.Concat(logOnGroup.ObjectId.ObjectIds),
								HixCredentials.EnvironmentId, HixCredentials.EnvironmentName,
								UserToken, HixCredentials.ConnectionInfo, DateTime.MinValue);

							await UserLoggedOnAsync(HixCredentials);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while applying the token turns the whole log-on into false, so no
				// session is stored or announced.
				isAuthenticated = false;
				LogService.LogException(ex);
			}
			finally
			{
				AuthenticationExclusivityLock.Release();
			}

			if (isAuthenticated)
			{
				// Migrate after user dependant services are initialized
				await ServiceLocator.Default.GetService<IMigrationService>().MigrateUserDependentAsync();
				// The session is stored, and HiXAuthenticationCompletedMessage sent, only after
				// user-dependent migration. The composite listens for that message to refresh its
				// grace period.
				await StoreHiXSessionAsync();
				MessagingService.Send(new HiXAuthenticationCompletedMessage(HixCredentials), this);
			}

			return isAuthenticated;
		}

		/// <summary>
		/// By default there is no group step; returning null keeps the original credentials.
		/// </summary>
		protected virtual Task<IObjectModel> LogOnWithLogOnGroup()
		{
			return Task.FromResult<IObjectModel>(null);
		}

		protected HiXCredentials HixCredentials { get; set; }

		public TokenReference UserToken { get; set; }

		protected IHasCommunicationService HasCommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();
		protected IEncryptionService EncryptionService => ServiceLocator.Default.GetOptionalService<IEncryptionService>();
		private ISecureStorageService SecureStorageService => ServiceLocator.Default.GetService<ISecureStorageService>();
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
		protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

		/// <summary>
		/// The credentials serialised as UTF-8 bytes. StoreHiXSessionAsync decodes these into a
		/// separate instance, so encrypting that copy's token leaves HixCredentials untouched.
		/// </summary>
		public byte[] CurrentEncryption => Encoding.UTF8.GetBytes(SerialisationTool.SerializeDataToString(HixCredentials, typeof(HiXCredentials)));

		public override async Task InvalidateCurrentSessionAsync()
		{
			string message = "Session invalidated";
			LogService.LogNotice(message, new StackTrace(true).ToString());
			// Both the instance credentials and the current-user info are cleared before the
			// stored session is removed and the user is logged off.
			HixCredentials = null;
			HiXCredentials.ClearCurrentUserInfo();
			await RemoveUserTokenFromLocalStorageAsync();
			await LogOffUser();
		}

		#region ActiveSession

		protected async Task StoreHiXSessionAsync()
		{
			// Encrypt the token before saving the credentials
			byte[] credentialsSource = CurrentEncryption;
			string serializedHixCredentials = Encoding.UTF8.GetString(credentialsSource);
			var credentials = MobileJsonSerializer.Deserialize<HiXCredentials>(serializedHixCredentials);
			// The stored copy carries its token encrypted with the environment- and user-scoped
			// key settings.
			credentials.SetEncryptToken(await EncryptionService.EncryptDataAsync(credentials.Token, GetEncryptionKeyStorageSettings(credentials)));

			// Uses app scope, so there is one active-session slot, read back by
			// HasActiveSessionAsync and GetHiXCredentialsAsync.
			await SecureStorageService.SaveItemAsync("ActiveSessionStorageKey", credentials, StorageScope.CreateForApp()).ConfigureAwait(false);
		}

		/// <summary>
		/// Restores the environment selection and current-user info from the stored credentials
		/// before migration. It then decrypts the token and connects only if the communication
		/// service is not yet initialised.
		/// </summary>
		protected virtual async Task<bool> RestoreActiveSessionAsync()
		{
			var credentials = await GetHiXCredentialsAsync();
			if (credentials == null)
				return false;

			var server = $"hix://{credentials.EnvironmentId}/{credentials.UserId}";
			var selectedResult = new SelectedEnvironment(credentials.EnvironmentId, credentials.EnvironmentName, server);
			ServiceLocator.Default.GetService<IEnrollmentService>().SetSelectedEnvironment(selectedResult);
			credentials.SetCurrentUserInfo();

			await ServiceLocator.Default.GetService<IMigrationService>().MigrateUserDependentAsync();

			/*
				 * Setting the TokenReference should always be done after the ApplicationServices.Instance.InitializeConnectionAsync.
				 * Only when a TokenReference is set, HasCommunicationService will try to create a ClientProxy.
				 */

			if (HasCommunicationService.IsInitialized)
				return true;

			var token = await DecryptTokenAsync(credentials.EncryptedToken, GetEncryptionKeyStorageSettings(credentials));

			// A token within one minute of expiry counts as invalid, so the restore gives up
			// rather than connect with it.
			if (!IsTokenValid(token))
				return false;

			await ApplicationServices.Instance.InitializeConnectionAsync(credentials.ConnectionInfo);

			await HasCommunicationService.SetUserTokenAsync(token);
			// A token that the server no longer knows is dropped while it is set (its first call is
			// refused), and the signed-out path takes over: the session is not restored.
			if (((IInternalHasCommunicationService)HasCommunicationService).UserTokenId == null)
				return false;
			MessagingService.Send(new ActiveSessionRestoredMessage(), this);
			return true;
		}

		private async Task<TokenReference> DecryptTokenAsync(string encryptedToken, EncryptionKeyStorageSettings encryptionKeyStorageSettings)
		{
			try
			{
				return await EncryptionService.DecryptDataAsync<TokenReference>(encryptedToken, encryptionKeyStorageSettings);
			}
			catch (Exception)
			{
				// Decryption failures are swallowed and turned into a placeholder reference,
				// leaving the decision to the validity check in RestoreActiveSessionAsync.
				return new TokenReference("invalid");
			}
		}

		private async Task<HiXCredentials> GetHiXCredentialsAsync()
		{
			var credentials = await SecureStorageService.GetItemAsync<HiXCredentials>("ActiveSessionStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);

			if (credentials == null)
			{
				LogService?.LogWarning("No active HiX session found.");
				return null;
			}

			return credentials;
		}

		private bool IsTokenValid(TokenReference token)
		{
			token.DecodeReference(out _, out _, out _, out var validationTimestamp, out _);
			var validUntil = CommonUtility.GetDateTimeFromTimestamp(validationTimestamp);

			// Example: a token valid until 12:00:30 UTC is rejected at 11:59:31 UTC, because now
			// plus one minute is already past it.
			return DateTime.UtcNow.AddMinutes(1) < validUntil;
		}

		protected async Task UserLoggedOnAsync(HiXCredentials hixCredentials)
		{
			var token = hixCredentials.Token;
			await HasCommunicationService.SetUserTokenAsync(token);
			MessagingService.Send(new UserLoggedOnMessage(), this);
		}

		protected Task LogOffUser()
		{
			// Any tasks that subscribers add to this message's WorkBeforeLoggingOff are awaited in
			// HandleLogOffTasksAsync before the token is cancelled.
			UserLoggingOffMessage userLoggingOffMessage = new UserLoggingOffMessage();
			MessagingService.Send(userLoggingOffMessage, this);
			MessagingService.Send(new UserLoggedOffMessage(), this);
			
			// Awaited by the caller, so the token is cancelled and the connection closed before the
			// log-on page shows, and never the connection of the log-on that follows.
			return HandleLogOffTasksAsync(userLoggingOffMessage);
		}

		private async Task HandleLogOffTasksAsync(UserLoggingOffMessage message)
		{
			await AuthenticationExclusivityLock.WaitAsync();
			// Captured once the lock is held, so the cache cleared at the end is the one current
			// at log-off.
			var currentViewCacheAccessor = ViewCaching.ViewCacheAccessor;
			try
			{
				if (message.WorkBeforeLoggingOff.Any())
					await Task.WhenAll(message.WorkBeforeLoggingOff);
				await HasCommunicationService.CancelUserTokenAsync();
			}
			catch (Exception e)
			{
				// Errors from pre-log-off work or from token cancellation are only logged; the
				// connection is still closed and the caches cleared.
				LogService?.LogWarning($"Something occurred while logging off: {e.Message}", e.StackTrace);
			}
			finally
			{
				try
				{
					HasCommunicationService.CloseConnection();
					ClearViewCache(currentViewCacheAccessor);
				}
				finally
				{
					// The nested finally releases the lock even if closing the connection or
					// clearing the cache throws.
					AuthenticationExclusivityLock.Release();
				}
			}
		}

		private void ClearViewCache(ViewCacheAccessorBase viewCacheAccessor)
		{
			var serverSessionService = ServiceLocator.Default.GetService<IServerSessionService>();
			try
			{
				((IInternalHasContext)serverSessionService.GetHasContexts().SingleOrDefault())?.OfflineViewCacheAccessor
					?.GetAccessor<IViewAccessor>()?.InvalidateAllViews();

				viewCacheAccessor?.GetAccessor<IViewAccessor>()?.InvalidateAllViews();
			}
			catch (Exception e)
			{
				LogService.LogWarning($"Something went wrong while clearing the cache: {e.Message}");
			}
		}

		/// <summary>
		/// Remove the UserToken from the LocalStorage.
		/// This UserToken is used if the User is still logged on.
		/// </summary>
		protected async Task RemoveUserTokenFromLocalStorageAsync()
		{
			var applicationInfo = ServiceLocator.Default.GetService<ISecureStorageService>();
			try
			{
				// Deletion failures are logged and not rethrown, so invalidation still goes on to
				// log off.
				await applicationInfo.DeleteItemAsync("ActiveSessionStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				LogService?.LogWarning($"Failed to remove user token from cache: {ex.Message}");
			}
		}

		#endregion

		protected async Task<bool> HasActiveSessionAsync()
		{
			HiXCredentials credentials;
			try
			{
				// A read failure counts as no session instead of propagating.
				credentials = await SecureStorageService.GetItemAsync<HiXCredentials>("ActiveSessionStorageKey", StorageScope.CreateForApp()).ConfigureAwait(false);
			}
			catch (Exception)
			{
				return false;
			}

			if (credentials == null)
				return false;

			// Uses the same one-minute margin as IsTokenValid, but against the stored ValidUntil
			// converted to UTC.
			return DateTime.UtcNow.AddMinutes(1) < credentials.ValidUntil.ToUniversalTime();
		}
	}
}
