using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// A connection provider that records the messages that are being received.
    /// </summary>
    /// <remarks>
    /// The recorded messages can be received by subscribing to the <see cref="OnDataReceived"/> event.
    /// </remarks>
    public sealed class ConnectionProviderRecorder : ClientActionHelperConnectionProvider
    {
        /// <summary>
        /// Every call and property is forwarded to this provider; the recorder only observes
        /// results.
        /// </summary>
        private readonly ClientActionHelperConnectionProvider _provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionProviderRecorder"/> class.
        /// </summary>
        /// <param name="connectionProvider">
        /// The connection provider to record messages for.
        /// </param>
        public ConnectionProviderRecorder(ClientActionHelperConnectionProvider connectionProvider)
        {
            _provider = connectionProvider;
        }

        /// <inheritdoc/>
        public override string ProviderId => _provider.ProviderId;

        /// <inheritdoc/>
        public override Uri RouterUri => _provider.RouterUri;

        /// <summary>
        /// Provides that message that have been received.
        /// </summary>
        public event EventHandler<ConnectionProviderRecorderEventArgs> OnDataReceived;

        /// <inheritdoc/>
        public override object ExecuteAction(ActionInfoContext context)
        {
            // If the wrapped call throws, the exception passes through and nothing is recorded.
            object result = _provider.ExecuteAction(context);

            // Void actions yield no result, so nothing is published for them.
            if (context.Action.ReturnType != typeof(void))
            {
                // Copied to a local so an unsubscribe between the check and the call cannot leave
                // it null.
                EventHandler<ConnectionProviderRecorderEventArgs> handler = OnDataReceived;
                if (handler != null)
                {
                    // Serialized with the declared return type, and only when someone listens.
                    string serialize = JsonUtilities.Default.Serialize(result, context.Action.ReturnType);
                    handler(this, new ConnectionProviderRecorderEventArgs(serialize));
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public async override Task<object> ExecuteActionAsync(ActionInfoContext context)
        {
            // Without the captured context, subscribers here may run on a pool thread.
            object result = await _provider.ExecuteActionAsync(context).ConfigureAwait(false);

            if (context.Action.ReturnType != typeof(void))
            {
                var handler = OnDataReceived;
                if (handler != null)
                {
                    string serialize = JsonUtilities.Default.Serialize(result, context.Action.ReturnType);
                    handler(this, new ConnectionProviderRecorderEventArgs(serialize));
                }
            }

            return result;
        }
    }
}
