using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A group that cannot be selected itself; it is selected only with a selected parent.
    /// </summary>
    internal class SubNodeGroupWithoutSelectAll : BaseSubNode, ISubNodeGroupWithoutSelectAll
    {
        /// <summary>
        /// Creates a group sub node for a node under the given top node and parent sub node.
        /// </summary>
        public SubNodeGroupWithoutSelectAll(INode node, ITopNode topNode, IBaseSubNode parentSubNode = null) : base(node, topNode, parentSubNode)
        {
        }

        /// <inheritdoc/>
        public INodeGroup NodeGroup => (INodeGroup)DataSource.NodeObject;

        /// <inheritdoc/>
        public override bool CanBeSelected => false;

        /// <inheritdoc/>
        protected override void SetSelection(bool selected)
        {
            base.SetSelection(selected);
            SetChildSelections(selected);
        }
    }
}
