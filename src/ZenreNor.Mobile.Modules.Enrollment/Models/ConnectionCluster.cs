/*
 * Holds one named enrollment service address and whether it is a production connection, all fixed
 * when the cluster is created.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <inheritdoc />
    public class ConnectionCluster : IConnectionCluster
    {
        /// <summary>
        /// A named enrollment service address.
        /// </summary>
        public ConnectionCluster(string name, string connectionString, bool isProductionConnection)
        {
            // The properties are get-only, so these constructor assignments are the only place the
            // values are set.
            Name = name;
            ConnectionString = connectionString;
            IsProductionConnection = isProductionConnection;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public string ConnectionString { get; }

        /// <inheritdoc />
        public bool IsProductionConnection { get; }

        /// <inheritdoc />
        public string ClusterColor { get; }
    }
}
