using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// Holds every sub node that shows the same node object.
    /// </summary>
    public interface INodeObjectHolder : IObjectModel
    {
        /// <summary>
        /// The sub nodes showing the node object.
        /// </summary>
        List<IBaseSubNode> BaseSubNodes { get; }

        /// <summary>
        /// Adds a sub node showing the node object.
        /// </summary>
        void RegisterBaseSubNode(IBaseSubNode baseSubNode);

        /// <summary>
        /// Whether selecting the node would clash with a group that selects all its sub nodes.
        /// </summary>
        bool NodeIsSelectedInGroupWithSubNodesNotSelectable(IBaseSubNode selectedNode);

        /// <summary>
        /// Passes a change of one sub node on to the others.
        /// </summary>
        void SendSubNodeChanged(IBaseSubNode changedSubNode);
    }
}
