namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A sub node that is a group of nodes.
    /// </summary>
    public interface IBaseSubNodeGroup : IBaseSubNode
    {
        /// <summary>
        /// The node group.
        /// </summary>
        INodeGroup NodeGroup { get; }
    }
}
