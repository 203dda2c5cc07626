/*
 * Chains registered authentication methods into one, and asks for authentication again when the
 * app resumes after a grace period. AuthenticateAsync runs each registered method in order and
 * stops at the first one that fails. InvalidateCurrentSessionAsync passes the call on to all of
 * them. Subscriptions made in the constructor track three things: when the app was paused, whether
 * an authentication is in progress, and when a HiX log-on completed. When a log-on completes, the
 * grace-period type is fetched from the repository, mapped to one of four durations and persisted,
 * so the next instance starts with that duration. Dispose removes the subscriptions and disposes
 * each registered method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Core.Authentication
{
	sealed class CompositeAuthenticationMethod : AuthenticationMethod
	{
		private readonly IAuthenticationRepository _authenticationRepository = ServiceLocator.Default.GetService<IRepositoryService>()
			.GetRepository<IAuthenticationRepository>();

		#region GracePeriod

		/// <summary>
		/// Starts as the persisted value, or Medium (200 s) when nothing was saved, and is replaced
		/// after each completed HiX log-on.
		/// </summary>
		private TimeSpan _gracePeriod;
		private readonly TimeSpan _gracePeriodExtraShort = TimeSpan.FromSeconds(30);
		private readonly TimeSpan _gracePeriodShort = TimeSpan.FromSeconds(60);
		private readonly TimeSpan _gracePeriodMedium = TimeSpan.FromSeconds(200);
		private readonly TimeSpan _gracePeriodLong = TimeSpan.FromSeconds(900);
		/// <summary>
		/// Set on AppPausingMessage and stays DateTime.MinValue until the first pause, so before
		/// then HasGracePeriodPassed is true.
		/// </summary>
		private DateTime _leftAppTimestamp;
		/// <summary>
		/// Example: a pause at t and a resume at t+210 s with the 200 s default gives 210 s &gt;
		/// 200 s, so the grace period has passed.
		/// </summary>
		private bool HasGracePeriodPassed => DateTime.Now - _leftAppTimestamp > _gracePeriod;

		#endregion

		private readonly List<AuthenticationMethod> _authenticationMethods = new List<AuthenticationMethod>();
		/// <summary>
		/// Raised by AuthenticationInProgressMessage and cleared when AuthenticateAsync ends or the
		/// app resumes. AppResuming uses it to tell an interrupted log-on from an idle signed-in
		/// session.
		/// </summary>
		private bool _isAuthenticating;

		public CompositeAuthenticationMethod()
		{
			MessagingService.Subscribe<Messages.AppPausingMessage>(this,
				_ => _leftAppTimestamp = DateTime.Now);
			MessagingService.Subscribe<Messages.AppResumingMessage>(this,
				AppResuming);

			MessagingService.Subscribe<Messages.AuthenticationInProgressMessage>(this,
				(s, m) => _isAuthenticating = true);
			MessagingService.Subscribe<HiXAuthenticationCompletedMessage>(this,
				async msg => await HiXAuthenticationCompleted());

			TimeSpan savedGracePeriod = ServiceLocator.Default.GetService<IPersistencyService>().GetObject<PersistedWrapper, TimeSpan>("GracePeriod");
			// TimeSpan.Zero is read as nothing persisted yet, which also makes a saved zero period
			// fall back to Medium.
			_gracePeriod = savedGracePeriod == TimeSpan.Zero ? _gracePeriodMedium : savedGracePeriod;
		}

		private AuthenticationService AuthenticationService => (AuthenticationService)ServiceLocator.Default.GetService<IAuthenticationService>();

		public override async Task<bool> AuthenticateAsync()
		{
			bool result = false;
			try
			{
				// Methods run in registration order. With none registered, the loop is skipped and
				// the result stays false.
				foreach (var authenticationMethod in _authenticationMethods)
				{
					result = await authenticationMethod.AuthenticateAsync();

					if (!result)
						return false;
				}
			}
			finally
			{
				// Cleared in finally, so an exception from any method still resets the flag before
				// the next resume.
				_isAuthenticating = false;
			}

			return result;
		}

		internal void RegisterMethod(AuthenticationMethod authenticationMethod)
		{
			_authenticationMethods.Add(authenticationMethod);
		}

		public override async Task InvalidateCurrentSessionAsync()
		{
			foreach (var authenticationMethod in _authenticationMethods)
				await authenticationMethod.InvalidateCurrentSessionAsync();
		}

		/// <summary>
		/// Resuming during a log-on drops the half-built session. Resuming while signed in
		/// authenticates again only if the user token is still unexpired and the app was away
		/// longer than the grace period.
		/// </summary>
		private async void AppResuming(object sender, Messages.AppResumingMessage message)
		{
			if (_isAuthenticating)
			{
				_isAuthenticating = false;
				await AuthenticationService.InvalidateCurrentSessionAsync();
			}
			else if (AuthenticationService.IsAuthenticated)
			{
				// An expired user token returns early, so the grace-period check is skipped
				// entirely.
				if (await ServiceLocator.Default.GetService<IHasCommunicationService>().IsUserTokenExpiredAsync())
					return;

				if (HasGracePeriodPassed)
					await AuthenticationService.AuthenticateAsync();
			}
		}

		protected override void Dispose()
		{
			MessagingService.Unsubscribe<Messages.AppPausingMessage>(this);
			MessagingService.Unsubscribe<Messages.AppResumingMessage>(this);
			MessagingService.Unsubscribe<Messages.AuthenticationInProgressMessage>(this);
			MessagingService.Unsubscribe<HiXAuthenticationCompletedMessage>(this);

			foreach (var authenticationMethod in _authenticationMethods)
				((IDisposable)authenticationMethod).Dispose();

			base.Dispose();
		}

		private bool IsCurrentUserIdForADeviceEnrollment()
		{
			// Only these user IDs mark a device enrollment; any other current user ID counts as a
			// personal enrollment.
			HashSet<string> deviceEnrollmentUserIds = new HashSet<string> { "DeviceEnrollment", "Device enrollment", "Toestel-inschrijving" };
			return deviceEnrollmentUserIds.Contains(ApplicationInfo.CurrentUserId);
		}

		#region GracePeriod

		private async Task HiXAuthenticationCompleted()
		{
			// Device and personal enrollments read their grace-period type through separate
			// repository calls, and both go through GetGracePeriodForEnrollment.
			switch (IsCurrentUserIdForADeviceEnrollment() ? await GetGracePeriodForEnrollment(_authenticationRepository.GetAppGracePeriodTypeForDeviceEnrollments()) : await GetGracePeriodForEnrollment(_authenticationRepository.GetAppGracePeriodTypeForPersonalEnrollments()))
			{
				case AppGracePeriodType.ExtraShort:
					_gracePeriod = _gracePeriodExtraShort;
					break;
				case AppGracePeriodType.Short:
					_gracePeriod = _gracePeriodShort;
					break;
				case AppGracePeriodType.Medium:
					_gracePeriod = _gracePeriodMedium;
					break;
				case AppGracePeriodType.Long:
					_gracePeriod = _gracePeriodLong;
					break;
				// Any enum value not listed above falls back to Medium.
				default:
					_gracePeriod = _gracePeriodMedium;
					break;
			}

			// Persisted under the same key the constructor reads, so the chosen period survives a
			// restart.
			ServiceLocator.Default.GetService<IPersistencyService>().PersistObject(new PersistedWrapper(_gracePeriod, "GracePeriod"));
		}

		private async Task<AppGracePeriodType> GetGracePeriodForEnrollment(
			Data.IServiceCaller<AppGracePeriodType> serviceCaller)
		{
			// When the service caller reports it is unavailable, Medium is used without executing
			// it.
			return await serviceCaller.IsAvailableAsync() ? await serviceCaller.ExecuteAsync() : AppGracePeriodType.Medium; // Specific default value
		}

		#endregion
	}
}
