/*
 * Holds one node object together with the sub-nodes registered for it, so that those sub-nodes can
 * be checked against each other and kept in sync. Sub-nodes must be registered first, since the
 * selection check and the change broadcast only walk the registered list.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    internal class NodeObjectHolder : CustomObjectModel<INodeObject>, INodeObjectHolder
    {
        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        public List<IBaseSubNode> BaseSubNodes { get; private set; }

        public NodeObjectHolder(INodeObject nodeObject) : base(nodeObject)
        {
            BaseSubNodes = new List<IBaseSubNode>();
        }

        public void RegisterBaseSubNode(IBaseSubNode baseSubNode)
        {
            BaseSubNodes.Add(baseSubNode);
        }

        /// <summary>
        /// Returns true when another registered sub-node has a parent selecting ByAll and passes
        /// the parent check. Groups whose sub-items cannot be selected are skipped. A selected node
        /// that is a group without select-all always gives false.
        /// </summary>
        public bool NodeIsSelectedInGroupWithSubNodesNotSelectable(IBaseSubNode selectedNode)
        {
            if (selectedNode is ISubNodeGroupWithoutSelectAll)
            {
                return false;
            }

            foreach (var baseSubNode in BaseSubNodes)
            {
                if (!(baseSubNode.ObjectId == selectedNode.ObjectId) && baseSubNode.ParentSubNode != null)
                {
                    if (baseSubNode.ParentSubNode.NodeSelection.Equals(Publics.Enumerations.NodeSelection.ByAll))
                    {
                        if (baseSubNode is IBaseSubNodeGroup subNodeGroup && !subNodeGroup.NodeGroup.SubItemsCanBeSelected)
                        {
                            continue;
                        }

                        if (CanSelectBasedOnParent(selectedNode, baseSubNode))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A sub-node whose parent is not a group always allows selection. If both parents are
        /// groups and only one allows its sub-items to be selected, the result is true; if neither
        /// does, it is false.
        /// </summary>
        private bool CanSelectBasedOnParent(IBaseSubNode selectedNode, IBaseSubNode baseSubNode)
        {
            var baseSubNodeAsBaseSubNodeGroup = baseSubNode.ParentSubNode as IBaseSubNodeGroup;
            if (baseSubNodeAsBaseSubNodeGroup == null)
            {
                return true;
            }

            var selectedNodeAsBaseSubNodeGroup = selectedNode.ParentSubNode as IBaseSubNodeGroup;

            if (selectedNodeAsBaseSubNodeGroup == null)
            {
                return !baseSubNodeAsBaseSubNodeGroup.NodeGroup.SubItemsCanBeSelected;
            }

            return baseSubNodeAsBaseSubNodeGroup.NodeGroup.SubItemsCanBeSelected || selectedNodeAsBaseSubNodeGroup.NodeGroup.SubItemsCanBeSelected;
        }

        /// <summary>
        /// Passes the change to every registered sub-node except those sharing the changed node's
        /// object id, which also skips the sender.
        /// </summary>
        public void SendSubNodeChanged(IBaseSubNode changedSubNode)
        {
            foreach (var baseSubNode in BaseSubNodes)
            {
                if (changedSubNode.ObjectId == baseSubNode.ObjectId)
                {
                    continue;
                }

                baseSubNode.Update(changedSubNode);
            }
        }
    }
}
