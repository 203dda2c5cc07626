namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Contains the information of Databasecluster which is available by HiXPortal.
    /// </summary>
    public interface IConnectionCluster
    {
        /// <summary>
        /// The name of the cluster.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Contains the connectionstring of the HiX cluster.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Determines whether the cluster is a cluster on a production server.
        /// </summary>
        bool IsProductionConnection { get; }

        /// <summary>
        /// Contains the color of the cluster. 
        /// </summary>
        string ClusterColor { get; }
    }
}
