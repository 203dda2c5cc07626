/*
 * Obtains and caches a service-account token for an app, then hands it to client action helpers.
 * All constructors chain into the ten-argument one, which validates and stores the arguments;
 * plain keys are wrapped so that every key is read through a factory. The token providers and
 * helpers it creates call back into this instance, which reads the cached ServiceAccountInfo. When
 * none is cached, or the cached one is within ten minutes of expiry, it fetches a new one through
 * RequestServiceAccountToken or its async twin. One AsyncLock serializes refreshes across sync and
 * async callers, and Expire drops the cache to force the next refresh.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
	public sealed class ServiceAccountTokenProvider
	{
		public ServiceAccountTokenProvider(Uri connectionUri, ClientActionHelperSettings settings, string appId, ICryptographicKey appKey, Uri audienceUri, string identity = null)
			: this(connectionUri, settings, appId, null, appKey, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(Uri connectionUri, ClientActionHelperSettings settings, string appId, string appVersion, ICryptographicKey appKey, Uri audienceUri, string identity = null)
			: this(connectionUri, settings, appId, appVersion, () => new KeyWrapper(appKey), audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(Uri connectionUri, ClientActionHelperSettings settings, string appId, Func<ICryptographicKeyHolder> appKey, Uri audienceUri, string identity = null)
			: this(connectionUri, settings, appId, null, appKey, audienceUri, identity)
		{
		}

		/// <summary>
		/// A null connectionUri throws before either catalog lookup runs. The connection provider
		/// and the thumbprints both come from the catalog for that URI.
		/// </summary>
		public ServiceAccountTokenProvider(Uri connectionUri, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, Uri audienceUri, string identity = null)
			: this(AppConnectionProviderCatalog.GetConnectionProviderFor(connectionUri ?? throw new ArgumentNullException(nameof(connectionUri))), settings, appId, appVersion, appKey, AppConnectionProviderCatalog.GetThumbprintsFor(connectionUri).ToArray(), audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, ICryptographicKey appKey, ICryptographicKey securityTokenServiceId, Uri audienceUri)
			: this(connectionProvider, settings, appId, () => new KeyWrapper(appKey), () => new KeyWrapper(securityTokenServiceId), audienceUri)
		{
		}

		/// <summary>
		/// Used by the overloads that take no identity: the identity becomes the process name from
		/// the registered environment provider. Because it runs in the constructor initializer,
		/// those constructors throw InvalidOperationException before any argument checks if no
		/// provider is registered.
		/// </summary>
		private static string DetermineIdentity()
		{
			var environmentProvider = AppEnvironmentProvider.Provider;
			if (environmentProvider == null)
			{
				throw new InvalidOperationException("No AppEnvironmentProvider is registered, this is required when no 'identity' is provided");
			}

			return environmentProvider.AppEnvironment.ProcessName;
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, Uri audienceUri)
			: this(connectionProvider, settings, appId, appKey, securityTokenServiceId, audienceUri, DetermineIdentity())
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, Uri audienceUri)
			: this(connectionProvider, settings, appId, appVersion, appKey, securityTokenServiceId, audienceUri, DetermineIdentity())
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, ICryptographicKey appKey, ICryptographicKey securityTokenServiceId, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, null, appKey, securityTokenServiceId, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, ICryptographicKey appKey, ICryptographicKey securityTokenServiceId, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, () => new KeyWrapper(appKey), () => new KeyWrapper(securityTokenServiceId), audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, null, appKey, securityTokenServiceId, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, appKey, securityTokenServiceId, null, audienceUri, identity)
		{

		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, ICryptographicKey appKey, ICryptographicKey securityTokenServiceId, Func<IAuthenticationTokenProvider, IAuthenticationTokenProvider> tokenProviderWrapper, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, () => new KeyWrapper(appKey), () => new KeyWrapper(securityTokenServiceId), tokenProviderWrapper, thumbprints, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, appKey, securityTokenServiceId, null, thumbprints, audienceUri, identity)
		{
		}

		/// <summary>
		/// Shared by the sync and async paths, so a refresh started by either kind of caller holds
		/// off the other until the new info is stored.
		/// </summary>
		private readonly Shared.Common.AsyncLock _syncRoot = new Shared.Common.AsyncLock();

		/// <summary>
		/// Checks appKey, audienceUri and connectionProvider for null, then requires appId and
		/// identity to be non-empty. Settings, appVersion, the STS key factory, the wrapper and the
		/// thumbprints may be null. No token is fetched here; the first request happens lazily on
		/// the first read.
		/// </summary>
		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, Func<ICryptographicKeyHolder> securityTokenServiceId, Func<IAuthenticationTokenProvider, IAuthenticationTokenProvider> tokenProviderWrapper, string[] thumbprints, Uri audienceUri, string identity)
		{
			_appKey = appKey ?? throw new ArgumentNullException(nameof(appKey));
			_audienceUri = audienceUri ?? throw new ArgumentNullException(nameof(audienceUri));
			_connectionProvider = connectionProvider ?? throw new ArgumentNullException(nameof(connectionProvider));
			_settings = settings;
			_appId = string.IsNullOrEmpty(appId) ? throw new ArgumentNullException(nameof(appId)) : appId;
			_appVersion = appVersion;
			_identity = string.IsNullOrEmpty(identity) ? throw new ArgumentNullException(nameof(identity)) : identity;
			_stsId = securityTokenServiceId;
			_tokenProviderWrapper = tokenProviderWrapper;
			_thumbprints = thumbprints;
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, ICryptographicKey appKey, string[] thumbprints, Uri audienceUri)
			: this(connectionProvider, settings, appId, null, appKey, thumbprints, audienceUri)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, ICryptographicKey appKey, string[] thumbprints, Uri audienceUri)
			: this(connectionProvider, settings, appId, appVersion, () => new KeyWrapper(appKey), thumbprints, audienceUri)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, Func<ICryptographicKeyHolder> appKey, string[] thumbprints, Uri audienceUri)
			: this(connectionProvider, settings, appId, null, appKey, thumbprints, audienceUri)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, string[] thumbprints, Uri audienceUri)
			: this(connectionProvider, settings, appId, appVersion, appKey, thumbprints, audienceUri, DetermineIdentity())
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, ICryptographicKey appKey, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, null, appKey, thumbprints, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, ICryptographicKey appKey, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, () => new KeyWrapper(appKey), thumbprints, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, Func<ICryptographicKeyHolder> appKey, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, null, appKey, thumbprints, audienceUri, identity)
		{
		}

		public ServiceAccountTokenProvider(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperSettings settings, string appId, string appVersion, Func<ICryptographicKeyHolder> appKey, string[] thumbprints, Uri audienceUri, string identity)
			: this(connectionProvider, settings, appId, appVersion, appKey, null, thumbprints, audienceUri, identity)
		{
		}

		/// <summary>
		/// Each provider is bound to this instance's two token callbacks, so every provider and
		/// helper made from it shares one cached token.
		/// </summary>
		public ClientActionHelperTokenProvider CreateTokenProvider()
		{
			return new TokenReferenceProvider(GetTokenReference, GetTokenReferenceAsync);
		}

		/// <summary>
		/// These settings apply only to the returned helper. The settings given to the constructor
		/// are used for the helper that requests the service-account token.
		/// </summary>
		public ClientActionHelper CreateActionHelper(ClientActionHelperSettings settings = null)
		{
			var provider = CreateTokenProvider();
			return new ClientActionHelper(_connectionProvider, provider, settings);
		}

		private Shared.Security.TokenReference GetTokenReference()
		{
			// Fast path without the lock: a cached token that is more than ten minutes from expiry
			// is returned directly.
			var info = _info;
			if (info == null || IsExpired(info))
			{
				using (_syncRoot.LockSync())
				{
					// This check is repeated under the lock because another caller may have
					// refreshed while this one waited. The loop repeats the request while _info
					// reads null, for example when Expire runs between the store and the re-read.
					// An exception from the request propagates and leaves the earlier value in
					// place.
					if ((info = _info) == null || IsExpired(info))
						do RequestServiceAccountToken(); while ((info = _info) == null);
				}
			}

			// _info is read once into a local per step, so a concurrent Expire() cannot null the
			// value returned here.
			return info.Token;
		}

		/// <summary>
		/// Async twin of GetTokenReference, with the same double-checked refresh, awaiting the
		/// shared lock and the async request.
		/// </summary>
		private async ValueTask<Shared.Security.TokenReference> GetTokenReferenceAsync()
		{
			var info = _info;
			if (info == null || IsExpired(info))
				using (await _syncRoot.LockAsync().ConfigureAwait(false))
				{
					if ((info = _info) == null || IsExpired(info))
						do await RequestServiceAccountTokenAsync().ConfigureAwait(false); while ((info = _info) == null);
				}

			return info.Token;
		}

		/// <summary>
		/// Follows the same refresh rule as the token callbacks but returns the whole info,
		/// including the received security token and the expiration.
		/// </summary>
		public ServiceAccountInfo GetCurrentServiceAccountInfo()
		{
			var info = _info;
			if (info == null || IsExpired(info))
			{
				using (_syncRoot.LockSync())
				{
					if ((info = _info) == null || IsExpired(info))
						do RequestServiceAccountToken(); while ((info = _info) == null);
				}
			}

			return info;
		}

		public async Task<ServiceAccountInfo> GetCurrentServiceAccountInfoAsync()
		{
			var info = _info;
			if (info == null || IsExpired(info))
				using (await _syncRoot.LockAsync().ConfigureAwait(false))
				{
					if ((info = _info) == null || IsExpired(info))
						do await RequestServiceAccountTokenAsync().ConfigureAwait(false); while ((info = _info) == null);
				}

			return info;
		}

		/// <summary>
		/// Treats a missing info or token as expired, and also any token with ten minutes or less
		/// left. Example: with expiration at 12:00 and UtcNow at 11:52, 8 minutes remain, so it
		/// refreshes. At 11:45, 15 minutes remain and the cached token is kept. At exactly 11:50
		/// the difference is not greater than ten, so it refreshes.
		/// </summary>
		private bool IsExpired(ServiceAccountInfo info)
		{
			if (info?.Token != null)
			{
				if (info.Expiration - DateTime.UtcNow > TimeSpan.FromMinutes(10))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Clears the cache without taking the lock; the next read finds null and requests a new
		/// token.
		/// </summary>
		public void Expire()
		{
			_info = null;
		}

		private void RequestServiceAccountToken()
		{
			// A fresh app authentication provider carrying the configured identity is built for
			// every request, and the optional wrapper may replace it.
			IAuthenticationTokenProvider tokenProvider = new ClientAppAuthenticationTokenProvider(_appId, new ClientAppAuthenticationCredentials { Identity = _identity });
			if (_tokenProviderWrapper != null)
			{
				tokenProvider = _tokenProviderWrapper(tokenProvider);
			}

			// This helper is created without a token provider; the request is authenticated
			// through the tokenProvider argument instead.
			var helper = new ClientActionHelper(_connectionProvider, null, _settings);
			// Key holders are obtained for each request and disposed when it ends. The STS factory
			// is optional, so SecurityTokenServiceId is null when none was given.
			using (var appKey = _appKey())
			using (var stsKey = _stsId?.Invoke())
			{
				var securityTokenRequestOptions = new SecurityTokenRequestOptions
				{
					AppId = _appId,
					AppVersion = _appVersion,
					AppKey = appKey.GetKey(),
					SecurityTokenServiceId = stsKey?.GetKey(),
					AudienceUrl = _audienceUri,
					TokenType = "urn:ietf:params:oauth:token-type:jwt"
				};
				// Each configured thumbprint is added to the request's list for validating the
				// root of retrieved certificates.
				if (_thumbprints != null)
				{
					securityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.AddRange(_thumbprints);
				}
				var securityToken = helper.RequestSecurityToken(tokenProvider, securityTokenRequestOptions);

				// The token reference is read from a claim of the received token. The fourth part
				// decoded from it is a timestamp, which becomes the expiration.
				var token = new Shared.Security.TokenReference(securityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference"));
				// A reference that fails to decode throws here, so _info keeps its previous value.
				if (!token.DecodeReference(out _, out _, out _, out var timeStampData, out _))
					throw new InvalidOperationException("Invalid token received");

				var expires = CommonUtility.GetDateTimeFromTimestamp(Convert.ToInt64(timeStampData));

				// _info is replaced only after the request and the decoding have both succeeded,
				// and always with a complete new object.
				_info = new ServiceAccountInfo
				{
					Token = token,
					SecurityToken = securityToken,
					Expiration = expires
				};
			}
		}

		/// <summary>
		/// Async copy of RequestServiceAccountToken; the only difference is the awaited
		/// RequestSecurityTokenAsync call.
		/// </summary>
		private async Task RequestServiceAccountTokenAsync()
		{
			IAuthenticationTokenProvider tokenProvider = new ClientAppAuthenticationTokenProvider(_appId, new ClientAppAuthenticationCredentials { Identity = _identity });
			if (_tokenProviderWrapper != null)
			{
				tokenProvider = _tokenProviderWrapper(tokenProvider);
			}

			var helper = new ClientActionHelper(_connectionProvider, null, _settings);
			using (var appKey = _appKey())
			using (var stsKey = _stsId?.Invoke())
			{
				var securityTokenRequestOptions = new SecurityTokenRequestOptions
				{
					AppId = _appId,
					AppVersion = _appVersion,
					AppKey = appKey.GetKey(),
					SecurityTokenServiceId = stsKey?.GetKey(),
					AudienceUrl = _audienceUri,
					TokenType = "urn:ietf:params:oauth:token-type:jwt"
				};
				if (_thumbprints != null)
				{
					securityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.AddRange(_thumbprints);
				}
				var securityToken = await helper.RequestSecurityTokenAsync(tokenProvider, securityTokenRequestOptions).ConfigureAwait(false);

				var token = new Shared.Security.TokenReference(securityToken.Token.GetClaimValue("http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference"));
				if (!token.DecodeReference(out _, out _, out _, out var timeStampData, out _))
					throw new InvalidOperationException("Invalid token received");

				var expires = CommonUtility.GetDateTimeFromTimestamp(Convert.ToInt64(timeStampData));

				_info = new ServiceAccountInfo
				{
					Token = token,
					SecurityToken = securityToken,
					Expiration = expires
				};
			}
		}
		
		private readonly Func<ICryptographicKeyHolder> _appKey;
		private readonly Func<ICryptographicKeyHolder> _stsId;
		private readonly Func<IAuthenticationTokenProvider, IAuthenticationTokenProvider> _tokenProviderWrapper;
		/// <summary>
		/// Null until the first request and after Expire. The request methods replace it whole and
		/// never change it in place.
		/// </summary>
		private ServiceAccountInfo _info;

		private readonly Uri _audienceUri;
		private readonly ClientActionHelperConnectionProvider _connectionProvider;
		private readonly ClientActionHelperSettings _settings;
		private readonly string _appId;
		private readonly string _appVersion;
		private readonly string[] _thumbprints;
		private string _identity;

		/// <summary>
		/// Adapts a plain key to the factory form. Dispose does nothing, so the using blocks in the
		/// request methods leave such keys with the caller, while holders from a caller-supplied
		/// factory are disposed after each request.
		/// </summary>
		private sealed class KeyWrapper : ICryptographicKeyHolder
		{
			public KeyWrapper(ICryptographicKey key)
			{
				_key = key;
			}

			public void Dispose()
			{
				return;
			}

			public ICryptographicKey GetKey()
			{
				return _key;
			}

			private readonly ICryptographicKey _key;
		}
	}

	/// <summary>
	/// Holds one service-account token: the decoded reference, the received security token and the
	/// expiration that IsExpired compares with DateTime.UtcNow. The request methods fill it through
	/// the parameterless constructor and property initializers.
	/// </summary>
	public class ServiceAccountInfo
	{
		public ServiceAccountInfo(Shared.Security.TokenReference token, ReceivedSecurityToken securityToken, DateTime expiration)
		{
			Token = token;
			SecurityToken = securityToken;
			Expiration = expiration;
		}

		public ServiceAccountInfo() { }

		public DateTime Expiration { get; set; }
		public Shared.Security.TokenReference Token { get; set; }
		public ReceivedSecurityToken SecurityToken { get; set; }
	}
}
