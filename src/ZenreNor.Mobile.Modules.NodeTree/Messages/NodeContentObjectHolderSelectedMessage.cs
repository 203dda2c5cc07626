using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Messages
{
    /// <summary>
    /// Sent when a node content object holder is tapped in the list of selected nodes.
    /// </summary>
    internal sealed class NodeContentObjectHolderSelectedMessage : IMessage
    {
        /// <summary>
        /// Creates the message for the tapped holder.
        /// </summary>
        public NodeContentObjectHolderSelectedMessage(IBaseNodeContentObjectHolder selectedNodeContentObject)
        {
            SelectedNodeContentObject = selectedNodeContentObject;
        }

        /// <summary>
        /// The tapped holder.
        /// </summary>
        public IBaseNodeContentObjectHolder SelectedNodeContentObject { get; }
    }
}
