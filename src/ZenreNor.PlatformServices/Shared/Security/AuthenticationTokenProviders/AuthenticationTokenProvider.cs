/*
 * Token providers that turn typed credentials into a security token service token. Each provider
 * JSON-serializes its credentials and wraps that text, with any serialized enrollment, in a
 * SerializedCredentialsContainer. It then serializes the container again and hands it, with the
 * method id, app id, app key and handshake, to
 * SecurityTokenServiceSecurityToken.CreateFromTokenProvider. The generic provider accepts any
 * method id. The client-app provider builds its method id from the app id and refuses a different
 * app id at token time.
 */
using System;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Shared.Security.Credentials;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders
{
    public class AuthenticationTokenProvider<T> : IAuthenticationTokenProvider where T: class
    {
        /// <summary>
        /// Private, so every instance goes through the validating constructors.
        /// </summary>
        private AuthenticationTokenProvider() {}
        
        public AuthenticationTokenProvider(string authenticationMethodId, T credentials) : this(authenticationMethodId, credentials, null)
        {
        }
        
        public AuthenticationTokenProvider(string authenticationMethodId, T credentials, EnrollmentCredentials enrollment)
        {
            // Empty as well as null ids are rejected, both with ArgumentNullException.
            if (String.IsNullOrEmpty(authenticationMethodId))
            {
                throw new ArgumentNullException("authenticationMethodId");
            }
            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }
            AuthenticationMethodId = authenticationMethodId;
            Credentials = credentials;
            Enrollment = enrollment;
        }
        
        public SecurityTokenServiceSecurityToken GetToken(string appId, ICryptographicKey appKey, AuthenticationHandshakeData handshake, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings)
        {
            var authMethod = new AuthenticationMethodCredentials();
            authMethod.AuthenticationMethod = AuthenticationMethodId;
            // Without enrollment the container gets an empty string, never null, because the
            // container constructor rejects null.
            var serializedEnrollment = (Enrollment != null) ? JsonUtilities.Default.Serialize(Enrollment, serializerSettings, writerSettings) : String.Empty;
            // Credentials are serialized first and embedded as a string in the container, which is
            // serialized in turn, so the credentials end up as JSON text nested inside JSON.
            var container = new SerializedCredentialsContainer(JsonUtilities.Default.Serialize(Credentials, serializerSettings, writerSettings), serializedEnrollment);
            authMethod.SerializedCredentials = JsonUtilities.Default.Serialize(container, serializerSettings, writerSettings);
            return SecurityTokenServiceSecurityToken.CreateFromTokenProvider(appId, appKey, handshake, authMethod);
        }

        public EnrollmentCredentials Enrollment { get; private set; }

        public T Credentials { get; private set; }

        public string AuthenticationMethodId { get; private set; }
    }

    public sealed class ClientAppAuthenticationTokenProvider : IAuthenticationTokenProvider
    {
        private ClientAppAuthenticationTokenProvider() {}

        public ClientAppAuthenticationTokenProvider(string appId, ClientAppAuthenticationCredentials credentials)
        {
            if (String.IsNullOrEmpty(appId))
            {
                throw new ArgumentNullException("appId");
            }
            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }
            AppId = appId;
            // The method id embeds the app id, e.g. app "kiosk" gives
            // "ClientAppAuthentication:kiosk".
            AuthenticationMethodId = "ClientAppAuthentication:" + appId;
            Credentials = credentials;
        }

        public SecurityTokenServiceSecurityToken GetToken(string appId, ICryptographicKey appKey, AuthenticationHandshakeData handshake, CSJsonSerializerSettings serializerSettings, CSJsonWriterSettings writerSettings)
        {
            // Ordinal comparison: the app id passed here must match the constructor's exactly,
            // case included, or no token is produced.
            if (!String.Equals(appId, AppId, StringComparison.Ordinal))
            {
                throw new InvalidOperationException("AppId mismatch! " + AppId + " != " + appId);
            }
            var serializedCredentials = JsonUtilities.Default.Serialize(Credentials, serializerSettings, writerSettings);
            // Client-app tokens never carry enrollment, so the enrollment slot is an empty string.
            var container = new SerializedCredentialsContainer(serializedCredentials, String.Empty);
            var authMethod = new AuthenticationMethodCredentials();
            authMethod.AuthenticationMethod = AuthenticationMethodId;
            authMethod.SerializedCredentials = JsonUtilities.Default.Serialize(container, serializerSettings, writerSettings);
            return SecurityTokenServiceSecurityToken.CreateFromTokenProvider(appId, appKey, handshake, authMethod);
        }
        public ClientAppAuthenticationCredentials Credentials { get; private set; }
        
        public string AuthenticationMethodId { get; private set; }
        
        public string AppId { get; private set; }
    }
}
