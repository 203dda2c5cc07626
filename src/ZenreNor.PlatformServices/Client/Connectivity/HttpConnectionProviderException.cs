using System;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// An exception thrown by the {HttpConnectionProvider}.
    /// </summary>
    /// <seealso cref="ConnectionProviderException" />
    /// <seealso cref="IClientCorrelationProvider" />
    public sealed class HttpConnectionProviderException : ConnectionProviderException, IClientCorrelationProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpConnectionProviderException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        public HttpConnectionProviderException(string message, Guid correlationId) 
            : base(message)
        {
            // This constructor sets only CorrelationId, so HttpCode and ServiceFault stay null.
            this.CorrelationId = correlationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpConnectionProviderException"/> class.
        /// </summary>
        /// <param name="httpCode">The HTTP code.</param>
        /// <param name="message">The message.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        public HttpConnectionProviderException(int? httpCode, string message, Guid correlationId)
            : this(httpCode, message, null, correlationId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpConnectionProviderException"/> class.
        /// </summary>
        /// <param name="httpCode">The HTTP code.</param>
        /// <param name="message">The message.</param>
        /// <param name="serviceFault">A service fault representing the fault.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        public HttpConnectionProviderException(int? httpCode, string message, IPlatformServicesFault serviceFault, Guid correlationId)
            : this(httpCode, message, serviceFault, correlationId, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpConnectionProviderException"/> class.
        /// </summary>
        /// <param name="httpCode">The HTTP code.</param>
        /// <param name="message">The message.</param>
        /// <param name="serviceFault">A service fault representing the fault.</param>
        /// <param name="correlationId">The correlation identifier.</param>
        /// <param name="innerException">The inner exception.</param>
        public HttpConnectionProviderException(int? httpCode, string message, IPlatformServicesFault serviceFault, Guid correlationId, Exception innerException)
            : base(message, serviceFault, innerException)
        {
            // A null httpCode means no HTTP status was available for this failure.
            this.HttpCode = httpCode;
            // The fault is passed to the base constructor and also kept here, so callers can read
            // it through this type.
            this.ServiceFault = serviceFault;
            this.CorrelationId = correlationId;
        }

        /// <summary>
        /// Gets the HTTP code.
        /// </summary>
        /// <value>
        /// The HTTP code.
        /// </value>
        public int? HttpCode { get; private set; }

        /// <summary>
        /// Gets the correlation identifier.
        /// </summary>
        /// <value>
        /// The correlation identifier.
        /// </value>
        public Guid CorrelationId { get; private set; }

        /// <summary>
        /// Gets the service fault.
        /// </summary>
        /// <value>
        /// The service fault.
        /// </value>
        public IPlatformServicesFault ServiceFault { get; private set; }

        /// <summary>
        /// Gets the correlation identifier.
        /// </summary>
        /// <returns>The correlation identifier.</returns>
        public Guid GetCorrelationId()
        {
            // Returns the same value as the CorrelationId property, for callers that use it
            // through IClientCorrelationProvider.
            return this.CorrelationId;
        }
    }
}
