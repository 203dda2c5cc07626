using ZenreNor.PlatformServices.Component.Interface.Tokens;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Information about the requested action to happen during notification. Contains optional overwrites with regard to connection information and identity.
    /// </summary>
    public sealed class NotificationActionRequired
    {
        /// <summary>
        /// If true the client is able to refresh their token else it has to be provided in <see cref="Identity"/>.
        /// </summary>
        public bool IsExpired { get; set; }
        
        /// <summary>
        /// New identity, if not null overwrites the current identity.
        /// </summary>
        public ISecurityToken Identity { get; set; }

        /// <summary>
        /// New client action helper connection information. If not null overwrites the current connection information.
        /// </summary>
        public ClientActionHelperConnectionInformation ConnectionInformation { get; set; }
    }
}
