using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A sub node for a node object that is not a group (a test or a procedure code).
    /// </summary>
    internal class SubNode : BaseSubNode, ISubNode
    {
        /// <summary>
        /// Creates a sub node for a node under the given top node and parent sub node.
        /// </summary>
        public SubNode(INode node, ITopNode topNode, IBaseSubNode parentSubNode = null) : base(node, topNode, parentSubNode)
        {
        }

        /// <inheritdoc/>
        public override bool CanBeSelected => ParentAllowsSelection;
    }
}
