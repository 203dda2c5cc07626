using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// Shows a node content object with children, which can be opened.
    /// </summary>
    public interface INodeContentObjectGroupHolder : IBaseNodeContentObjectHolder
    {
        /// <summary>
        /// Whether the children are shown.
        /// </summary>
        bool IsOpened { get; set; }

        /// <summary>
        /// The holders of the children.
        /// </summary>
        IEnumerable<IBaseNodeContentObjectHolder> Children { get; }
    }
}
