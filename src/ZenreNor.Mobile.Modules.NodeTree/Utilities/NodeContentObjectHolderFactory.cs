using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Utilities
{
    /// <summary>
    /// Factory class responsible for instantiating INodeContentObjectHolder objects. 
    /// </summary>
    internal class NodeContentObjectHolderFactory 
    {
        /// <summary>
        /// Determines what kind of INodeContentObjectHolder object should be created for an INodeContentObject.
        /// </summary>
        /// <param name="nodeContentObject">The INodeContentObject for which the INodeContentObjectHolder must be created.</param>
        /// <param name="parent">The optional parent that will be the holder's parent.</param>
        /// <returns>An INodeContentObjectHolder for the passed INodeContentObject.</returns>
        public static IBaseNodeContentObjectHolder GetNodeContentObjectHolderForNodeContentObject(INodeContentObject nodeContentObject, IBaseNodeContentObjectHolder parent = null)
        {
            // A node content object with children gets a group holder so it can hold child
            // holders; every other object gets a plain holder with the same parent.
            if (nodeContentObject.HasChildren)
            {
                return new NodeContentObjectGroupHolder(nodeContentObject, parent);
            }

            return new NodeContentObjectHolder(nodeContentObject, parent);
        }
    }
}
