/*
 * Holds per-helper configuration: cultures, logging and exception switches, handler delegates,
 * providers for correlation ids and strings, and a crypto service. DisableExceptionLogging and
 * ThrowExceptions guard each other, so exception logging can be turned off only while
 * ThrowExceptions is true. Clone builds a shallow copy through two virtual hooks, letting a
 * subclass create its own type and copy its own fields after the base ones.
 */
using System;
using System.Globalization;
using Cs = ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public class ClientActionHelperSettings
    {
        /// <summary>
        /// Defaults to true, which is why DisableExceptionLogging can be switched on without first
        /// setting ThrowExceptions.
        /// </summary>
        private bool _throwExceptions = true;
        /// <summary>
        /// Each call of the default provider yields a fresh random Guid; the setter does no check,
        /// so a caller may replace it with anything, null included.
        /// </summary>
        private Func<Guid> _clientCorrelationProvider = () => Guid.NewGuid();

        private bool _disableExceptionLogging;
        private bool _logServiceCalls = true;
        private ClientActionHelperExceptionDelegate _exceptionHandler;
        private ClientActionHelperInitRequestDelegate _initRequestHandler;
        private ClientActionHelperPostRequestDelegate _postRequestHandler;
        private ClientActionHelperBeforeRequestDelegate _beforeRequestHandler;
        private Func<string> _notificationClientProvider;
        private Func<string> _forwardedForProvider;
        private Func<string> _userAgentProvider;

        public CultureInfo Culture { get; set; }
        public CultureInfo UICulture { get; set; }
        public bool DisableExceptionLogging
        {
            get { return _disableExceptionLogging; }
            set
            {
                // Only switching logging off is guarded: setting true while ThrowExceptions is
                // false throws, while setting false always succeeds.
                if (value && !ThrowExceptions)
                {
                    throw new InvalidOperationException("Exception log can only be disabled when ThrowExceptions is enabled");
                }

                _disableExceptionLogging = value;
            }
        }

        public bool LogServiceCalls
        {
            get { return _logServiceCalls; }
            set { _logServiceCalls = value; }
        }

        public bool ThrowExceptions
        {
            get { return _throwExceptions; }
            set
            {
                // Counterpart of the check above: with logging disabled, clear
                // DisableExceptionLogging first. Example: ThrowExceptions true and
                // DisableExceptionLogging true, then ThrowExceptions = false throws
                // InvalidOperationException and both stay true.
                if (!value && DisableExceptionLogging)
                {
                    throw new InvalidOperationException("Exception log can only be disabled when ThrowExceptions is enabled");
                }

                _throwExceptions = value;
            }
        }

        public ClientActionHelperExceptionDelegate ExceptionHandler
        {
            get { return _exceptionHandler; }
            set { _exceptionHandler = value; }
        }

        public ClientActionHelperInitRequestDelegate InitRequestHandler
        {
            get { return _initRequestHandler; }
            set { _initRequestHandler = value; }
        }

        public ClientActionHelperPostRequestDelegate PostRequestHandler
        {
            get { return _postRequestHandler; }
            set { _postRequestHandler = value; }
        }

        public ClientActionHelperBeforeRequestDelegate BeforeRequestHandler
        {
            get { return _beforeRequestHandler; }
            set { _beforeRequestHandler = value; }
        }

        public Func<Guid> ClientCorrelationProvider
        {
            get
            {
                return _clientCorrelationProvider;
            }

            set
            {
                _clientCorrelationProvider = value;
            }
        }

        public Func<string> ForwardedForProvider
        {
            get { return _forwardedForProvider; }
            set { _forwardedForProvider = value; }
        }

        public Func<string> UserAgentProvider
        {
            get { return _userAgentProvider; }
            set { _userAgentProvider = value; }
        }

        public Func<string> NotificationClientProvider
        {
            get { return _notificationClientProvider; }
            set { _notificationClientProvider = value; }
        }

        public Cs::ICryptoService CryptoService { get; set; }

        /// <summary>
        /// The result is a new settings object, but its delegates, crypto service and culture
        /// members refer to the same objects as this one.
        /// </summary>
        public ClientActionHelperSettings Clone()
        {
            var clone = CreateCloneInstance();
            CloneInternal(clone);
            return clone;
        }

        /// <summary>
        /// Subclasses override this to return their own type, so Clone keeps the runtime type;
        /// CloneInternal then fills that instance.
        /// </summary>
        protected virtual ClientActionHelperSettings CreateCloneInstance()
        {
            return new ClientActionHelperSettings();
        }

        /// <summary>
        /// An override should call this base version so that the base members are copied too.
        /// </summary>
        protected virtual void CloneInternal(ClientActionHelperSettings clone)
        {
            clone.LogServiceCalls = LogServiceCalls;
            // Writing the fields directly skips the mutual checks in the setters, so the pair is
            // copied as is, whatever the order and whatever defaults the new instance starts with.
            clone._throwExceptions = ThrowExceptions;
            clone._disableExceptionLogging = DisableExceptionLogging;

            clone._exceptionHandler = ExceptionHandler;
            clone._initRequestHandler = InitRequestHandler;
            clone._postRequestHandler = PostRequestHandler;
            clone._beforeRequestHandler = BeforeRequestHandler;
            clone.CryptoService = CryptoService;
            clone.ClientCorrelationProvider = ClientCorrelationProvider;
            clone.ForwardedForProvider = ForwardedForProvider;
            clone.UserAgentProvider = UserAgentProvider;
            clone.NotificationClientProvider = NotificationClientProvider;
            clone.Culture = Culture;
            clone.UICulture = UICulture;
        }
    }
}
