using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A top node of the tree (a tab), with the sub nodes loaded under it.
    /// </summary>
    public interface ITopNode : IObjectModel
    {
        /// <summary>
        /// The sub nodes, null until they are loaded.
        /// </summary>
        List<IBaseSubNode> SubNodes { get; }

        /// <summary>
        /// Loads the sub nodes with the given service caller.
        /// </summary>
        Task SetSubNodesAsync(IServiceCaller<IEnumerable<INode>> nodesServiceCaller);

        /// <summary>
        /// Adds the selected sub nodes to the given list and returns it.
        /// </summary>
        List<IBaseSubNode> GetSelectedNodes(List<IBaseSubNode> selectedNodes);
    }
}
