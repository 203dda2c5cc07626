using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A top node of the tree (a tab); its sub nodes are loaded when it is first shown.
    /// </summary>
    internal class TopNode : ObjectModel, ITopNode
    {
        private List<IBaseSubNode> _subNodes;

        /// <summary>
        /// Creates a top node for an exchange object.
        /// </summary>
        public TopNode(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The description of the top node.
        /// </summary>
        public string Description => this["Description"]?.DisplayValue;

        /// <inheritdoc/>
        public List<IBaseSubNode> SubNodes
        {
            get => _subNodes;
            private set
            {
                _subNodes = value;
                RaisePropertyChanged(nameof(SubNodes));
            }
        }

        /// <summary>
        /// The nodes are laid out as one list, each followed by the nodes below it, unless it is a
        /// group that hides its sub items. A failed call leaves the sub nodes unloaded.
        /// </summary>
        public async Task SetSubNodesAsync(IServiceCaller<IEnumerable<INode>> nodesServiceCaller)
        {
            ServiceCallResult<IEnumerable<INode>> result = await nodesServiceCaller.ExecuteAsync();
            if (!result.DidExecute)
            {
                return;
            }

            var subNodes = new List<IBaseSubNode>();
            AddSubNodes(subNodes, result.Result, null);
            SubNodes = subNodes;
        }

        private void AddSubNodes(List<IBaseSubNode> subNodes, IEnumerable<INode> nodes, IBaseSubNode parentSubNode)
        {
            foreach (INode node in nodes)
            {
                IBaseSubNode subNode = SubNodeFactory.GetSubNodeForNode(node, this, parentSubNode);
                subNodes.Add(subNode);

                if (node is Node nodeWithChildren && !((node.NodeObject as INodeGroup)?.HideSubItems ?? false))
                {
                    AddSubNodes(subNodes, nodeWithChildren.Children, subNode);
                }
            }
        }

        /// <summary>
        /// Sub nodes showing a node object already in the list (here or under another top node)
        /// are left out, so each selected object is listed once.
        /// </summary>
        public List<IBaseSubNode> GetSelectedNodes(List<IBaseSubNode> selectedNodes)
        {
            if (SubNodes != null)
            {
                foreach (IBaseSubNode subNode in SubNodes)
                {
                    if (subNode.NodeSelection != NodeSelection.NotSelected
                        && !selectedNodes.Exists(selectedNode => selectedNode.NodeObjectHolder == subNode.NodeObjectHolder))
                    {
                        selectedNodes.Add(subNode);
                    }
                }
            }

            return selectedNodes;
        }
    }
}
