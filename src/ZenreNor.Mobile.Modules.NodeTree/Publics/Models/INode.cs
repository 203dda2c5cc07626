using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A node of the tree, holding the object it stands for.
    /// </summary>
    public interface INode : IObjectModel
    {
        /// <summary>
        /// The object the node stands for.
        /// </summary>
        INodeObject NodeObject { get; }

        /// <summary>
        /// The description of the node.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Whether the node's questionnaire must be answered.
        /// </summary>
        bool HasMandatoryAnswering { get; }
    }
}
