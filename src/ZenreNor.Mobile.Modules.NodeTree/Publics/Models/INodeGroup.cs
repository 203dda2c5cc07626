namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A group of nodes in the tree.
    /// </summary>
    public interface INodeGroup : INodeObject
    {
        /// <summary>
        /// Whether the sub items of the group are hidden.
        /// </summary>
        bool HideSubItems { get; }

        /// <summary>
        /// Whether the group itself can be selected.
        /// </summary>
        bool IsSelectable { get; }

        /// <summary>
        /// Whether the sub items of the group can be selected.
        /// </summary>
        bool SubItemsCanBeSelected { get; }
    }
}
