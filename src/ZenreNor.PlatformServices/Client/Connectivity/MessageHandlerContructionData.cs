using System;
using System.Net.Http;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Contains data needed to construct a <see cref="HttpMessageHandler"/> instance.
    /// </summary>
    public readonly struct MessageHandlerContructionData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageHandlerContructionData"/> struct.
        /// </summary>
        /// <param name="createHandler">The create handler.</param>
        /// <exception cref="ArgumentNullException"><paramref name="createHandler"/></exception>
        public MessageHandlerContructionData(Func<HttpMessageHandler> createHandler)
        {
            // Without a configure callback, a no-op method is used. Because it is the same static
            // method every time, such instances compare equal when CreateHandler is equal.
            CreateHandler = createHandler ?? throw new ArgumentNullException(nameof(createHandler));
			ConfigureHandler = NoExtraConfigure;
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MessageHandlerContructionData"/> struct.
		/// </summary>
		/// <param name="createHandler">The create handler.</param>
		/// <param name="configureHandler">The configure handler.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="createHandler"/>
		/// or
		/// <paramref name="configureHandler"/>
		/// </exception>
		public MessageHandlerContructionData(Func<HttpMessageHandler> createHandler, Action<HttpMessageHandler, HttpBindingConfiguration> configureHandler)
		{
			// Both delegates are required so that equality and hashing never meet a null delegate.
			CreateHandler = createHandler ?? throw new ArgumentNullException(nameof(createHandler));
			ConfigureHandler = configureHandler ?? throw new ArgumentNullException(nameof(configureHandler));
		}

		/// <summary>
		/// Does nothing, so only the handler defaults applied by the factory take effect.
		/// </summary>
		private static void NoExtraConfigure(HttpMessageHandler handler, HttpBindingConfiguration bindingConfiguration) { }

		/// <summary>
		/// Gets the create handler.
		/// </summary>
		/// <value>
		/// The create handler.
		/// </value>
		public Func<HttpMessageHandler> CreateHandler { get; }

		/// <summary>
		/// Gets the configure handler.
		/// </summary>
		/// <value>
		/// The configure handler.
		/// </value>
		public Action<HttpMessageHandler, HttpBindingConfiguration> ConfigureHandler { get; }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode() => CreateHandler.GetHashCode() ^ ConfigureHandler.GetHashCode();

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) => obj is MessageHandlerContructionData data && CreateHandler == data.CreateHandler && ConfigureHandler == data.ConfigureHandler;
    }
}
