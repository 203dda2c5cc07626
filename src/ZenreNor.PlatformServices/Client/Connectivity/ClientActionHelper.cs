using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
using ZenreNor.PlatformServices.SecurityTokenService.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Security;
using ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders;
using ZenreNor.PlatformServices.Shared.Tokens;
using ZenreNor.PlatformServices.Shared.Utilities;
using CSPlatformServicesClientConnectivity = ZenreNor.Logging.CSPlatformServicesClientConnectivity;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Sends the calls of service proxies to the server: each call of a proxy made by
    /// <see cref="Service{T}"/> is packed into an <see cref="ActionInfo"/>, sent through the
    /// connection provider with the security token of the token provider, and its reply (or fault)
    /// decoded. Also obtains security tokens from the security token service.
    /// </summary>
    public sealed class ClientActionHelper
    {
        private readonly ClientActionHelperConnectionProvider _connectionProvider;
        private readonly ClientActionHelperTokenProvider _tokenProvider;
        private readonly ClientActionHelperSettings _settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientActionHelper"/> class.
        /// </summary>
        /// <param name="connectionProvider">The connection provider that sends the calls.</param>
        /// <param name="tokenProvider">Supplies the security token of each call; null sends calls without one.</param>
        /// <param name="settings">The settings; a copy is kept, and null gives the defaults.</param>
        public ClientActionHelper(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperTokenProvider tokenProvider, ClientActionHelperSettings settings)
        {
            _connectionProvider = connectionProvider ?? throw new ArgumentNullException(nameof(connectionProvider));
            _tokenProvider = tokenProvider;
            _settings = settings?.Clone() ?? new ClientActionHelperSettings();
        }

        /// <summary>
        /// Creates a proxy for the service contract <typeparamref name="T"/> whose calls go through
        /// this helper.
        /// </summary>
        public T Service<T>()
        {
            return CreateProxy<T>(null);
        }

        #region Security tokens

        /// <summary>
        /// Obtains a security token from the security token service: a handshake with the app's
        /// key, then the token request with the credentials of the authentication token provider.
        /// </summary>
        public ReceivedSecurityToken RequestSecurityToken(IAuthenticationTokenProvider authenticationTokenProvider, SecurityTokenRequestOptions options)
        {
            var serverHello = CreateProxy<ISecurityTokenService>(CreateInitToken(options)).InitHandshake(CreateClientHello(options));
            var handshake = CreateHandshake(serverHello, options);
            var token = authenticationTokenProvider.GetToken(options.AppId, options.AppKey, handshake, null, null);
            var response = CreateProxy<ISecurityTokenService>(token).Issue(CreateRequest(options));

            return CreateReceivedSecurityToken(response, handshake.Secret, handshake.SecurityTokenServiceKey);
        }

        /// <summary>
        /// Asynchronous form of <see cref="RequestSecurityToken"/>.
        /// </summary>
        public async Task<ReceivedSecurityToken> RequestSecurityTokenAsync(IAuthenticationTokenProvider authenticationTokenProvider, SecurityTokenRequestOptions options)
        {
            var serverHello = await CreateProxy<ISecurityTokenServiceAsync>(CreateInitToken(options)).InitHandshakeAsync(CreateClientHello(options)).ConfigureAwait(false);
            var handshake = CreateHandshake(serverHello, options);
            var token = authenticationTokenProvider.GetToken(options.AppId, options.AppKey, handshake, null, null);
            var response = await CreateProxy<ISecurityTokenServiceAsync>(token).IssueAsync(CreateRequest(options)).ConfigureAwait(false);

            return CreateReceivedSecurityToken(response, handshake.Secret, handshake.SecurityTokenServiceKey);
        }

        /// <summary>
        /// Exchanges the token of this helper for one that carries the given context filter role
        /// (null for none).
        /// </summary>
        public async Task<ReceivedSecurityToken> GetTokenForContextFilterRoleAsync(HiXObjectReference role, SecurityTokenRequestOptions options)
        {
            var response = await Service<ISecurityTokenServiceAsync>().GetTokenForContextFilterRoleAsync(role).ConfigureAwait(false);

            // Without a configured service key the key is taken from the certificate chain that a
            // handshake returns.
            var securityTokenServiceKey = options.SecurityTokenServiceId;
            if (securityTokenServiceKey == null)
            {
                var serverHello = await CreateProxy<ISecurityTokenServiceAsync>(CreateInitToken(options)).InitHandshakeAsync(CreateClientHello(options)).ConfigureAwait(false);
                securityTokenServiceKey = GetSecurityTokenServiceKey(serverHello, options);
            }

            return CreateReceivedSecurityToken(response, null, securityTokenServiceKey);
        }

        /// <summary>
        /// Cancels the token of this helper at the security token service and ends its session.
        /// </summary>
        public Task CancelSecurityTokenAsync()
        {
            return Service<ISecurityTokenServiceAsync>().CancelAsync(new CancelSecurityToken());
        }

        private static InitHandshakeSecurityToken CreateInitToken(SecurityTokenRequestOptions options)
        {
            return InitHandshakeSecurityToken.CreateFromTokenProvider(options.AppId, options.AppVersion, options.AppKey);
        }

        /// <summary>
        /// The certificate chain is asked for only when no service key is configured; pinning
        /// thumbprints are always asked for.
        /// </summary>
        private static ClientHello CreateClientHello(SecurityTokenRequestOptions options)
        {
            return new ClientHello
            {
                ReturnCertificate = options.SecurityTokenServiceId == null ? ServerHelloCertificateReturnMode.EntireChain : ServerHelloCertificateReturnMode.None,
                RequestCertificatePinningThumbprints = RequestCertificatePinningThumbprintsMode.Multiple
            };
        }

        private static RequestSecurityToken CreateRequest(SecurityTokenRequestOptions options)
        {
            return new RequestSecurityToken
            {
                AppliesTo = options.AudienceUrl,
                TokenType = options.TokenType
            };
        }

        /// <summary>
        /// Checks the server hello against the service key, registers its pinning thumbprints for
        /// the router, and agrees on the session secret with a new key pair on the server's curve.
        /// </summary>
        private AuthenticationHandshakeData CreateHandshake(ServerHello serverHello, SecurityTokenRequestOptions options)
        {
            var cryptoService = CryptoService;
            var securityTokenServiceKey = GetSecurityTokenServiceKey(serverHello, options);

            if (serverHello.Signature == null || !cryptoService.CryptographicEngine.VerifySignature(securityTokenServiceKey, GetServerHelloSigningBase(serverHello), serverHello.Signature))
            {
                throw new InvalidOperationException("Server hello signature validation failed");
            }

            if (serverHello.CertificatePinningThumbprints != null)
            {
                CertificatePinningThumbprintStore.Instance.RegisterCertificatePinningThumbprint(_connectionProvider.RouterUri, serverHello.CertificatePinningThumbprints);
            }

            GetKeyAgreementAlgorithm(serverHello.PublicKey, out string algorithm, out uint keySize);
            var keyAgreement = cryptoService.OpenAsymmetricAlgorithm(algorithm);
            var serverKey = keyAgreement.ImportPublicKey(serverHello.PublicKey);
            var clientKey = keyAgreement.CreateKeyPair(keySize);

            return new AuthenticationHandshakeData
            {
                SessionId = serverHello.SessionId,
                Secret = cryptoService.CryptographicEngine.DeriveKeyMaterial(clientKey, serverKey),
                ServerChallenge = serverHello.Challenge,
                ClientChallenge = cryptoService.CryptographicBuffer.GenerateRandom(32),
                ClientPublicKey = ((IEllipticCurveKey)clientKey).Export(false),
                SecurityTokenServiceKey = securityTokenServiceKey
            };
        }

        /// <summary>
        /// The configured service key, or else the key of the end certificate that the server
        /// returned, once its chain is valid and (when roots are listed) ends in a listed root.
        /// </summary>
        private ICryptographicKey GetSecurityTokenServiceKey(ServerHello serverHello, SecurityTokenRequestOptions options)
        {
            if (options.SecurityTokenServiceId != null)
            {
                return options.SecurityTokenServiceId;
            }

            if (serverHello.Certificate == null || serverHello.Certificate.Length == 0)
            {
                throw new InvalidOperationException("No security token service certificate received");
            }

            var rootThumbprints = options.ValidateRootThumbprintForRetrievedCertificates.Count > 0 ? options.ValidateRootThumbprintForRetrievedCertificates.ToArray() : null;
            if (!CertificateUtilities.ValidateCertificateChain(serverHello.Certificate.ToList(), rootThumbprints, CryptoService))
            {
                throw new InvalidOperationException("Security token service certificate validation failed");
            }

            return CertificateUtilities.GetCryptographicPublicKeyFromCert(serverHello.Certificate[0], AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, CryptoService);
        }

        /// <summary>
        /// What the server signs: the session id (UTF-8), the challenge, the timestamp as 8
        /// little-endian bytes and the server's public key, in that order.
        /// </summary>
        private static byte[] GetServerHelloSigningBase(ServerHello serverHello)
        {
            var timestamp = BitConverter.GetBytes(serverHello.Timestamp);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(timestamp);
            }

            return PSEncodingHelper.UTF8.GetBytes(serverHello.SessionId ?? string.Empty)
                                  .Concat(serverHello.Challenge ?? new byte[0])
                                  .Concat(timestamp)
                                  .Concat(serverHello.PublicKey ?? new byte[0])
                                  .ToArray();
        }

        /// <summary>
        /// The curve follows from the size of the server's public key blob: 72 bytes for P-256,
        /// 104 for P-384 and 140 for P-521.
        /// </summary>
        private static void GetKeyAgreementAlgorithm(byte[] serverPublicKey, out string algorithm, out uint keySize)
        {
            switch (serverPublicKey?.Length ?? 0)
            {
                case 72:
                    algorithm = KeyAgreementAlgorithmNames.EcdhP256Sha256;
                    keySize = 256;
                    break;
                case 104:
                    algorithm = KeyAgreementAlgorithmNames.EcdhP384Sha384;
                    keySize = 384;
                    break;
                case 140:
                    algorithm = KeyAgreementAlgorithmNames.EcdhP521Sha512;
                    keySize = 521;
                    break;
                default:
                    throw new InvalidOperationException("Unexpected server public key");
            }
        }

        /// <summary>
        /// Parses the issued token (its signature checked with the service key) and keeps it with
        /// the raw token, the session secret and the key.
        /// </summary>
        private ReceivedSecurityToken CreateReceivedSecurityToken(RequestSecurityTokenResponse response, byte[] secret, ICryptographicKey securityTokenServiceKey)
        {
            var tokenType = response.TokenType;
            var token = ReceivedSecurityTokenParser.ParseToken(tokenType, response.Token, securityTokenServiceKey, CryptoService);

            return new ReceivedSecurityToken(token, tokenType, response.Token, secret, securityTokenServiceKey);
        }

        private ICryptoService CryptoService => _settings.CryptoService ?? CryptoServiceProvider.Instance;

        #endregion

        #region Service availability

        /// <summary>
        /// Asks the server whether the service contract <typeparamref name="TService"/> has all the
        /// given operations. Names may be given as the proxy's method names (e.g. with "Async").
        /// </summary>
        public Task<bool> ServiceOperationExistsAsync<TService>(string operationName, params string[] operationNames)
        {
            return ServiceOperationExistsAsync<TService>(new[] { operationName }.Concat(operationNames ?? new string[0]).ToArray(), null);
        }

        /// <summary>
        /// Asks the server whether the service contract <typeparamref name="TService"/> has all the
        /// given operations and the server all the given data templates.
        /// </summary>
        public Task<bool> ServiceOperationExistsAsync<TService>(string[] operationNames, string[] dataTemplates)
        {
            var serviceType = typeof(TService);
            var operations = operationNames?.Select(name => GetOperationContractName(serviceType, name)).ToArray();

            return Service<IFarmInformationServiceAsync>().OperationContractExistsAsync(GetServiceContractName(serviceType), operations, dataTemplates);
        }

        /// <summary>
        /// Asks the server whether it has all the given data templates.
        /// </summary>
        public Task<bool> DataTemplatesExistsAsync(string dataTemplate, params string[] dataTemplates)
        {
            var templates = new[] { dataTemplate }.Concat(dataTemplates ?? new string[0]).ToArray();

            return Service<IFarmInformationServiceAsync>().OperationContractExistsAsync(GetServiceContractName(typeof(IFarmInformationServiceAsync)), null, templates);
        }

        /// <summary>
        /// The contract name of a service interface: the Name of its ServiceContract attribute, or
        /// else the interface name.
        /// </summary>
        private static string GetServiceContractName(Type serviceType)
        {
            return serviceType.GetTypeInfo().GetCustomAttribute<ServiceContractAttribute>()?.Name ?? serviceType.Name;
        }

        /// <summary>
        /// The operation name of a method of the service interface: the Name of its
        /// OperationContract attribute, or else the method name. A name that is no method of the
        /// interface is taken as the operation name itself.
        /// </summary>
        private static string GetOperationContractName(Type serviceType, string methodName)
        {
            var method = serviceType.GetRuntimeMethods().FirstOrDefault(m => string.Equals(m.Name, methodName, StringComparison.Ordinal));
            return method?.GetCustomAttribute<OperationContractAttribute>()?.Name ?? methodName;
        }

        #endregion

        #region Execution

        /// <summary>
        /// Creates a proxy whose calls carry the given security token, or the token provider's
        /// token when it is null.
        /// </summary>
        private T CreateProxy<T>(SecurityToken token)
        {
            var serviceType = typeof(T);
            return (T)ServiceProxyLocator.Instance.CreateProxy(serviceType,
                                                               action => Execute(serviceType, action, token),
                                                               action => ExecuteAsync(serviceType, action, token));
        }

        private object Execute(Type serviceType, ActionInfo action, SecurityToken token)
        {
            var correlationProvider = new ClientCorrelationProvider(_settings);
            _settings.InitRequestHandler?.Invoke(new ClientActionHelperInitRequestEventArgs(action.Action));

            var stopwatch = Stopwatch.StartNew();
            try
            {
                var context = new ActionInfoContext(_settings, serviceType, action, correlationProvider, token ?? _tokenProvider?.GetSecurityToken(), null);
                var result = _connectionProvider.ExecuteAction(context);
                OnRequestCompleted(action, correlationProvider, stopwatch.Elapsed);
                return result;
            }
            catch (Exception ex)
            {
                if (!IsHandled(ex, action, correlationProvider, stopwatch.Elapsed))
                {
                    throw;
                }

                return action.DefaultReturnValue;
            }
            finally
            {
                correlationProvider.Clear();
            }
        }

        private async Task<object> ExecuteAsync(Type serviceType, ActionInfo action, SecurityToken token)
        {
            var correlationProvider = new ClientCorrelationProvider(_settings);
            _settings.InitRequestHandler?.Invoke(new ClientActionHelperInitRequestEventArgs(action.Action));

            var stopwatch = Stopwatch.StartNew();
            try
            {
                if (token == null && _tokenProvider != null)
                {
                    token = await _tokenProvider.GetSecurityTokenAsync().ConfigureAwait(false);
                }

                var context = new ActionInfoContext(_settings, serviceType, action, correlationProvider, token, null);
                var result = await _connectionProvider.ExecuteActionAsync(context).ConfigureAwait(false);
                OnRequestCompleted(action, correlationProvider, stopwatch.Elapsed);
                return result;
            }
            catch (Exception ex)
            {
                if (!IsHandled(ex, action, correlationProvider, stopwatch.Elapsed))
                {
                    throw;
                }

                return action.DefaultReturnValue;
            }
            finally
            {
                correlationProvider.Clear();
            }
        }

        private void OnRequestCompleted(ActionInfo action, ClientCorrelationProvider correlationProvider, TimeSpan executionTime)
        {
            if (_settings.LogServiceCalls)
            {
                CSPlatformServicesClientConnectivity.RequestCompletedEvent.Log(action.Action + " (" + (long)executionTime.TotalMilliseconds + " ms)");
            }

            _settings.PostRequestHandler?.Invoke(new ClientActionHelperPostRequestEventArgs(action.Action, correlationProvider.CurrentCorrelationId, executionTime));
        }

        /// <summary>
        /// Logs a failed call (unless exception logging is disabled) and passes it to the exception
        /// handler. The call then returns the action's default value instead of throwing when
        /// exceptions are not thrown or the handler marked the exception handled.
        /// </summary>
        private bool IsHandled(Exception exception, ActionInfo action, ClientCorrelationProvider correlationProvider, TimeSpan executionTime)
        {
            if (!_settings.DisableExceptionLogging)
            {
                CSPlatformServicesClientConnectivity.RequestFailedEvent.Log(action.Action + " (" + (long)executionTime.TotalMilliseconds + " ms)", exception);
            }

            var args = new ClientActionHelperExceptionEventArgs(exception, action.Action, correlationProvider.CurrentCorrelationId, executionTime);
            _settings.ExceptionHandler?.Invoke(args);

            return args.Handled || !_settings.ThrowExceptions;
        }

        #endregion
    }
}
