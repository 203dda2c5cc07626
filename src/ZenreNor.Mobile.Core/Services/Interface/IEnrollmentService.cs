using ZenreNor.Mobile.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// A null active connection cluster means default mode. Connection clusters are registered at
    /// app startup, and the active cluster is one of those. SelectedEnvironment is the value
    /// persisted for the next start.
    /// </summary>
    public interface IEnrollmentService
    {
        /// <summary>
        /// Gets the current enrollment selected.
        /// </summary>
        IConnectionCluster ActiveConnectionCluster { get; }

        /// <summary>
        /// Gets all the available connection clusters as provided by client activation.
        /// </summary>
        IEnumerable<IConnectionCluster> ConnectionClusters { get; }

        /// <summary>
        /// This is the environment that should be persisted so it can be loaded up 
        /// on next use of the application.
        /// </summary>
        SelectedEnvironment SelectedEnvironment { get; }

        /// <summary>
        /// Adds a message to the change history of the selected environment.
        /// </summary>
        void LogSelectedEnviromentChangeHistory(string message);

        /// <summary>
        /// Registers the remote connections made available by client activation.
        /// 
        /// </summary>
        /// <remarks>
        /// This is registered upon app startup.
        /// </remarks>
        /// <param name="connectionClusters"> The enrolled environments</param>
        void RegisterConnectionClusters(IEnumerable<IConnectionCluster> connectionClusters);

        /// <summary>
        /// Sets the active connection cluster.
        /// </summary>
        /// <param name="connectionCluster">Connection cluster to set. This can be null which means default mode.</param>
        /// <returns> </returns>
        Task SetActiveConnectionClusterAsync(IConnectionCluster connectionCluster);

        /// <summary>
        /// Sets the <see cref="SelectedEnvironment"/>.
        /// </summary>
        /// <param name="selectedEnvironment">Selected environment to set.</param>
        /// <returns></returns>
        void SetSelectedEnvironment(SelectedEnvironment selectedEnvironment);

        /// <summary>
        /// Sets the color scheme for the active enrollment.
        /// </summary>
        /// <returns> </returns>
        Task SetColorScheme(string style = null);
    }
}
