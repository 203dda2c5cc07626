using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A selectable group: selecting it selects it as a whole (by all) together with every sub node
    /// below it.
    /// </summary>
    internal class SubNodeGroupWithSelectAll : BaseSubNode, ISubNodeGroupWithSelectAll
    {
        /// <summary>
        /// Creates a group sub node for a node under the given top node and parent sub node.
        /// </summary>
        public SubNodeGroupWithSelectAll(INode node, ITopNode topNode, IBaseSubNode parentSubNode = null) : base(node, topNode, parentSubNode)
        {
        }

        /// <inheritdoc/>
        public INodeGroup NodeGroup => (INodeGroup)DataSource.NodeObject;

        /// <inheritdoc/>
        public override bool CanBeSelected => ParentAllowsSelection;

        /// <inheritdoc/>
        protected override void SetSelection(bool selected)
        {
            NodeSelection = selected ? NodeSelection.ByAll : NodeSelection.NotSelected;
            SetChildSelections(selected);
        }
    }
}
