namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// The result of the selected nodes view.
    /// </summary>
    public interface INodeTreeSelectedNodesResult
    {
        /// <summary>
        /// Whether the user confirmed the selection.
        /// </summary>
        bool HasConfirmed { get; }

        /// <summary>
        /// Whether the user deleted one or more nodes.
        /// </summary>
        bool HasNodesDeleted { get; }
    }
}
