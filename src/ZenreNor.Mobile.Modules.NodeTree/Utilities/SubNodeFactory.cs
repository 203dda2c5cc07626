using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Utilities
{
    /// <summary>
    /// Factory class responsible for generating IBaseSubNode objects.
    /// </summary>
    public class SubNodeFactory
    {
        /// <summary>
        /// Generates an IBaseSubNode object based on the INodeObject from the Node.
        /// </summary>
        /// <param name="node">The node for which we need an IBaseSubNode object.</param>
        /// <param name="topNode">The top node for the tree.</param>
        /// <param name="parentSubNode">The parentSubNode that will be the generated IBaseSubNode's parent.</param>
        /// <returns>An IBaseSubNode for the passed node's INodeObject.</returns>
        public static IBaseSubNode GetSubNodeForNode(INode node, ITopNode topNode, IBaseSubNode parentSubNode = null)
        {
            IBaseSubNode subNode = null;

            // Only node objects that are node groups get a group sub node; anything else,
            // including a null node object, becomes a plain SubNode.
            var nodeGroup = node.NodeObject as INodeGroup;

            if (nodeGroup != null)
            {
                // A selectable group gets the variant with a select-all option, a non-selectable
                // group the variant without it.
                if (nodeGroup.IsSelectable)
                {
                    subNode = new SubNodeGroupWithSelectAll(node, topNode, parentSubNode);
                }
                else
                {
                    subNode = new SubNodeGroupWithoutSelectAll(node, topNode, parentSubNode);
                }
            }
            else
            {
                subNode = new SubNode(node, topNode, parentSubNode);
            }

            return subNode;
        }
    }
}
