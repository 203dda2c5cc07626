using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// The object a node of the tree stands for: a test, a procedure code or a node group.
    /// </summary>
    public interface INodeObject : IObjectModel
    {
        /// <summary>
        /// The questionnaire asked when the object is picked, or null.
        /// </summary>
        IObjectModel Questionnaire { get; }

        /// <summary>
        /// Whether the questionnaire must be answered.
        /// </summary>
        bool HasMandatoryAnswering { get; }
    }
}
