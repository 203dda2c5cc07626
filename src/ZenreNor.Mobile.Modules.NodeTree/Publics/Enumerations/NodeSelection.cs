namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations
{
    /// <summary>
    /// How a sub node of the tree is selected.
    /// </summary>
    public enum NodeSelection
    {
        /// <summary>
        /// The node is not selected.
        /// </summary>
        NotSelected,

        /// <summary>
        /// The node itself is selected.
        /// </summary>
        Selected,

        /// <summary>
        /// The node is selected through its parent, which selects all its sub nodes.
        /// </summary>
        ByAll
    }
}
