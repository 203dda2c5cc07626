using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// An object added to the filter object (e.g. a test of a lab order) for a node.
    /// </summary>
    public interface INodeContentObject : IObjectModel
    {
        /// <summary>
        /// The node object the content object was added for.
        /// </summary>
        INodeObject NodeObject { get; }

        /// <summary>
        /// Whether the content object has children.
        /// </summary>
        bool HasChildren { get; }

        /// <summary>
        /// The children of the content object.
        /// </summary>
        IEnumerable<INodeContentObject> Children { get; }

        /// <summary>
        /// Whether the content object is waiting to be deleted.
        /// </summary>
        bool IsPendingDeletion { get; }

        /// <summary>
        /// Whether the questionnaire must be answered.
        /// </summary>
        bool HasMandatoryAnswering { get; }

        /// <summary>
        /// Whether the questionnaire is answered.
        /// </summary>
        bool IsQuestionnaireAnswered { get; }

        /// <summary>
        /// The questionnaire of the node object.
        /// </summary>
        IObjectModel Questionnaire { get; }

        /// <summary>
        /// The answer set of the questionnaire.
        /// </summary>
        IObjectModel AnswerSet { get; }

        /// <summary>
        /// The object the questionnaire is answered for.
        /// </summary>
        IObjectModel LinkedObjectForQuestionnaire { get; }
    }
}
