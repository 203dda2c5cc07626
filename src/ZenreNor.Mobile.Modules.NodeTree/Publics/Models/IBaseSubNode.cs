using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Enumerations;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A node shown in the tree under a top node.
    /// </summary>
    public interface IBaseSubNode : IObjectModel
    {
        /// <summary>
        /// The parent sub node, null at the top level.
        /// </summary>
        IBaseSubNode ParentSubNode { get; }

        /// <summary>
        /// How the node is selected.
        /// </summary>
        NodeSelection NodeSelection { get; }

        /// <summary>
        /// The holder of every sub node that shows the same node object.
        /// </summary>
        INodeObjectHolder NodeObjectHolder { get; }

        /// <summary>
        /// The depth of the node in the tree.
        /// </summary>
        int Depth { get; }

        /// <summary>
        /// Whether the node can be selected.
        /// </summary>
        bool CanBeSelected { get; }

        /// <summary>
        /// Whether the node's questionnaire must be answered.
        /// </summary>
        bool HasMandatoryAnswering { get; }

        /// <summary>
        /// Toggles the selection of the node.
        /// </summary>
        void ExecuteNodeClicked();

        /// <summary>
        /// Takes over the selection of another sub node for the same node object.
        /// </summary>
        void Update(IBaseSubNode changedSubNode);
    }
}
