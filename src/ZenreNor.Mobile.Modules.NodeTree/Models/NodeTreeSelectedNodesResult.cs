using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <inheritdoc cref="INodeTreeSelectedNodesResult"/>
    internal class NodeTreeSelectedNodesResult : INodeTreeSelectedNodesResult
    {
        /// <summary>
        /// Has the users confirmed the selection
        /// </summary>
        public bool HasConfirmed { get; set; }

        /// <summary>
        /// Has the users deleted one or more of the nodes
        /// </summary>
        public bool HasNodesDeleted { get; set; }
    }
}
