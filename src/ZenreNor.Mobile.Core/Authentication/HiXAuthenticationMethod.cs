/*
 * Performs the username and password log-on for the HiX method. It builds an authentication token
 * provider from the user's credentials and enrollment credentials, and requests a security token
 * through the communication service's unauthenticated client. On success it stores the resulting
 * credentials in HixCredentials. LogOnAsync does not throw failures to its caller: it maps them to
 * a LoginExceptionMessage sent through the messaging service and returns false. Communication
 * faults are translated from the server's authentication status, and an HTTP status of 400 or
 * above is wrapped in a server-error text naming the organisation.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Messages.Connectivity;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using EnrollmentCredentials = ZenreNor.PlatformServices.Shared.Security.Credentials.EnrollmentCredentials;

namespace ZenreNor.Mobile.Core.Authentication
{
	public sealed class HiXAuthenticationMethod : HasAuthenticationMethod
	{
		private const int HttpErrorCodeLimit = 400;

		public HiXAuthenticationMethod(Func<IViewViewModelPair> viewViewModelPairGenerator)
			: base(viewViewModelPairGenerator)
		{
		}

		/// <summary>
		/// Set only when a communication exception is caught, so a successful log-on leaves the
		/// previous value in place.
		/// </summary>
		public HiXUserAuthenticationStatus ConnectionResult { get; private set; }

		public async Task<bool> LogOnAsync(string userId, string username, string password, ConnectionInfo connectionInfo, EnrollmentCredentials enrollmentCredentials, SelectedEnvironment selectedEnvironment, string logOnGroupSearchCode = "", string logOnGroupId = null)
		{
			TokenReference tokenReference = null;
			try
			{
				// A null group ID becomes an empty log-on group name.
				var logOnGroupName = logOnGroupId ?? String.Empty;

				tokenReference = await GetTokenAsync(username, logOnGroupName, password, enrollmentCredentials);

				if (tokenReference != null)
				{
					// Credentials are only stored here; applying the token and persisting the
					// session are left to the base class.
					var credentials = new HiXCredentials(userId, username, logOnGroupName, selectedEnvironment.Id, selectedEnvironment.Name, tokenReference, connectionInfo, DateTime.Today);
					HixCredentials = credentials;
					return true;
				}

				// A null token without an exception is reported with the generic unknown-status
				// text, filled with the Error resource.
				var unknownStatus = string.Format(ResourceService.GetResource(CommonResources.CommonResourceGroupName, "UnknownAuthenticationStatusMessage"), ResourceService.GetResource(CommonResources.CommonResourceGroupName, "Error"));

				InvokeLoginException(new LoginExceptionMessage(unknownStatus));
				return false;
			}
			catch (Exception ex) when (HiXCommunicationExceptionExtentions.IsHiXCommunicationException(ex))
			{
				Debug.WriteLine("Exception: {0}", ex);

				// ConnectionResult comes from the server's authentication fault; without one the
				// switch below leaves the message null.
				int? HttpCode = ex.GetHttpCode();
				ConnectionResult = (HiXUserAuthenticationStatus)((ex.GetServiceFault() as CSAuthenticationExceptionFault)?.Status ?? 0);

				string message = null;
				switch (ConnectionResult)
				{
					case HiXUserAuthenticationStatus.UnknownUsernameOrWrongPassword:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "WrongPasswordMessage");
						break;
					case HiXUserAuthenticationStatus.PasswordExpired:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "ExpiredPasswordMessage");
						break;
					case HiXUserAuthenticationStatus.NotEnrolled:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "NotEnrolledMessage");
						break;
					case HiXUserAuthenticationStatus.UnsupportedDevice:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "UnsupportedDeviceMessage");
						break;
					case HiXUserAuthenticationStatus.BadRequest:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "BadRequestMessage");
						break;
					case HiXUserAuthenticationStatus.LogOnGroupRequired:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "LogOnGroupRequiredMessage");
						break;
					case HiXUserAuthenticationStatus.AccountLocked:
						message = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "AccountLockedMessage");
						break;
				}

				// Example: a 503 with status AccountLocked yields the
				// InternalServerErrorWithMessage text, filled with the organisation name, the
				// locked message and 503. A 503 with no matched status yields InternalServerError
				// with only the name and code. Codes below 400 keep the status message unchanged.
				if (HttpCode.HasValue && IsHttpErrorCode(HttpCode))
				{
					string ownerName = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "YourOrganization");
					// A blank organisation resource leaves the message as it is, even for HTTP
					// error codes.
					if (!string.IsNullOrWhiteSpace(ownerName))
					{
						message = message == null
							? string.Format(ResourceService.GetResource(CommonResources.CommonResourceGroupName, "InternalServerError"), ownerName, HttpCode)
							: string.Format(ResourceService.GetResource(CommonResources.CommonResourceGroupName, "InternalServerErrorWithMessage"), ownerName, message, HttpCode);
					}
				}

				// Only PasswordExpired and NotEnrolled get a title; every other status gets an
				// empty one.
				var title = GetAuthenticationMessage(ConnectionResult);

				InvokeLoginException(new LoginExceptionMessage(message, title));

				return false;
			}
			catch (TimeoutException)
			{
				InvokeLoginException(new LoginExceptionMessage(ResourceService.GetResource("Services", "Error_Timeout")));
				return false;
			}
			catch (Exception ex)
			{
				var errorString = ResourceService.GetResource(CommonResources.CommonResourceGroupName, "Error");
				// The inner Format puts the exception message into the failure text, and the outer
				// Format then fills the Error resource into whatever placeholder remains.
				InvokeLoginException(new LoginExceptionMessage(string.Format(string.Format(ResourceService.GetResource(CommonResources.CommonResourceGroupName, "AuthenticationFailedMessage"), ex.Message), errorString)));
				return false;
			}
		}

		private string GetAuthenticationMessage(HiXUserAuthenticationStatus status)
		{
			switch (status)
			{
				case HiXUserAuthenticationStatus.PasswordExpired:
					return ResourceService.GetResource(ResourceGroupName, "PasswordExpiredTitle");

				case HiXUserAuthenticationStatus.NotEnrolled:
					return ResourceService.GetResource(ResourceGroupName, "NotEnrolledTitle");
			}

			return string.Empty;
		}

		private bool IsHttpErrorCode(int? httpCode)
		{
			// A null code compares as false, though the caller already checks HasValue.
			return httpCode >= HttpErrorCodeLimit;
		}

		private void InvokeLoginException(LoginExceptionMessage message)
		{
			MessagingService.Send(message, this);
		}

		private async Task<ReceivedSecurityToken> ExecuteUserAuthenticationAsync(AuthenticationTokenProvider<HiXUserCredentials> authenticationTokenProvider)
		{
			if (authenticationTokenProvider is null)
				throw new ArgumentNullException(nameof(authenticationTokenProvider));

			// Casts to the concrete and internal service types to reach the unauthenticated client
			// helper and its token request options. Any other IHasCommunicationService
			// implementation fails the cast.
			return await ((Services.HasCommunicationService)HasCommunicationService).UnauthenticatedClientActionHelper.RequestSecurityTokenAsync(authenticationTokenProvider, ((IInternalHasCommunicationService)HasCommunicationService).SecurityTokenRequestOptionsProvider.SecurityTokenRequestOptions);
		}

		private Task<AuthenticationTokenProvider<HiXUserCredentials>> CreateAuthenticationTokenProviderAsync(string username, string logOnGroupName, string password, EnrollmentCredentials enrollmentCredentials)
		{
			var hixUserAuthenticationlass = new HiXUserCredentials
			{
				Username = username,
				Password = password,
				LoginGroup = logOnGroupName
			};

			// Wrapped in an already completed task; no asynchronous work happens here.
			return Task.FromResult(new AuthenticationTokenProvider<HiXUserCredentials>(ApplicationInfo.AuthenticationMethodId, hixUserAuthenticationlass, enrollmentCredentials));
		}

		private async Task<TokenReference> GetTokenAsync(string username, string logonGroup, string password, EnrollmentCredentials enrollmentCredentials)
		{
			var authenticationTokenProvider = await CreateAuthenticationTokenProviderAsync(username, logonGroup, password, enrollmentCredentials);

			var receivedSecurityToken = await ExecuteUserAuthenticationAsync(authenticationTokenProvider);
			if (receivedSecurityToken != null)
			{
				// Reads two claims from the returned token: one is stored as
				// ApplicationInfo.LogUserId, and the other is wrapped in the TokenReference that
				// becomes the session token.
				ApplicationInfo.LogUserId = receivedSecurityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/loguser");

				return new TokenReference(receivedSecurityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference"));
			}

			// A null security token makes LogOnAsync report an unknown authentication status.
			return null;
		}
	}
}
