using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A node as shown in the tree under a top node. Every sub node registers with the holder of its
    /// node object, so a selection made here reaches the other sub nodes showing the same object.
    /// </summary>
    internal abstract class BaseSubNode : CustomObjectModel<INode>, IBaseSubNode
    {
        private NodeSelection _nodeSelection;

        /// <summary>
        /// Creates a sub node for a node under the given top node and parent sub node.
        /// </summary>
        protected BaseSubNode(INode node, ITopNode topNode, IBaseSubNode parentSubNode) : base(node)
        {
            TopNode = topNode;
            ParentSubNode = parentSubNode;
            (parentSubNode as BaseSubNode)?.ChildSubNodes.Add(this);
            NodeObjectHolder = NodeObjectHolderFactory.Instance.GetOrCreateNodeObjectHolderForNodeObject(node.NodeObject);
            NodeObjectHolder.RegisterBaseSubNode(this);
        }

        /// <summary>
        /// The id of the node, so two sub nodes for the same node object stay apart.
        /// </summary>
        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        /// <summary>
        /// The top node the sub node is shown under.
        /// </summary>
        public ITopNode TopNode { get; }

        /// <summary>
        /// The description of the node.
        /// </summary>
        public string Description => DataSource.Description;

        /// <inheritdoc/>
        public IBaseSubNode ParentSubNode { get; }

        /// <summary>
        /// The sub nodes directly below this one.
        /// </summary>
        public List<BaseSubNode> ChildSubNodes { get; } = new List<BaseSubNode>();

        /// <inheritdoc/>
        public NodeSelection NodeSelection
        {
            get => _nodeSelection;
            protected set
            {
                if (SetProperty(ref _nodeSelection, value))
                {
                    RaisePropertyChanged(nameof(IsSelected));
                    RaisePropertyChanged(nameof(CanBeSelected));
                }
            }
        }

        /// <summary>
        /// Whether the node is selected, by itself or through its parent.
        /// </summary>
        public bool IsSelected => NodeSelection != NodeSelection.NotSelected;

        /// <inheritdoc/>
        public INodeObjectHolder NodeObjectHolder { get; }

        /// <inheritdoc/>
        public int Depth => ParentSubNode == null ? 0 : ParentSubNode.Depth + 1;

        /// <inheritdoc/>
        public abstract bool CanBeSelected { get; }

        /// <inheritdoc/>
        public bool HasMandatoryAnswering => DataSource.HasMandatoryAnswering;

        /// <summary>
        /// A node under a selected parent is selected with it; under a group it can be selected
        /// only when the group's sub items can be selected.
        /// </summary>
        protected bool ParentAllowsSelection => ParentSubNode == null
                                                || (ParentSubNode.NodeSelection == NodeSelection.NotSelected
                                                    && (!(ParentSubNode is IBaseSubNodeGroup parentGroup) || parentGroup.NodeGroup.SubItemsCanBeSelected));

        /// <inheritdoc/>
        public void ExecuteNodeClicked()
        {
            SetSelection(NodeSelection == NodeSelection.NotSelected);
            NodeObjectHolder.SendSubNodeChanged(this);
        }

        /// <summary>
        /// Takes over the selection of another sub node for the same node object, unless this
        /// node's selection follows its parent.
        /// </summary>
        public void Update(IBaseSubNode changedSubNode)
        {
            if (!ParentAllowsSelection)
            {
                return;
            }

            SetSelection(changedSubNode.NodeSelection != NodeSelection.NotSelected);
        }

        /// <summary>
        /// Selects or deselects the node.
        /// </summary>
        protected virtual void SetSelection(bool selected)
        {
            NodeSelection = selected ? NodeSelection.Selected : NodeSelection.NotSelected;
        }

        /// <summary>
        /// Selects or deselects the sub nodes below this one with it.
        /// </summary>
        protected void SetChildSelections(bool selected)
        {
            foreach (BaseSubNode childSubNode in ChildSubNodes)
            {
                childSubNode.SetSelection(selected);
            }
        }
    }
}
