using System;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Contains event data for the DataPath event raised when the <see cref="ConnectionProviderRecorder"/> detects a new message or reply in the communication.
    /// </summary>
    public sealed class ConnectionProviderRecorderEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionProviderRecorderEventArgs"/> class.
        /// </summary>
        /// <param name="json">The received JSON.</param>
        public ConnectionProviderRecorderEventArgs(string json)
        {
            // The JSON is stored as given, and a null value is accepted.
            this.ResultObjectJson = json;
        }

        /// <summary>
        /// Gets the results object json.
        /// </summary>
        /// <value>
        /// The results object json.
        /// </value>
        public string ResultObjectJson { get; private set; }
    }
}
