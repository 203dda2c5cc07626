using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// Shows a node content object in the list of selected nodes; a tap answers its questionnaire.
    /// </summary>
    internal class NodeContentObjectHolder : IBaseNodeContentObjectHolder
    {
        /// <summary>
        /// Creates a holder for a node content object under an optional parent holder.
        /// </summary>
        public NodeContentObjectHolder(INodeContentObject nodeContentObject, IBaseNodeContentObjectHolder parent = null)
        {
            NodeContentObject = nodeContentObject;
            Parent = parent;
            NodeObjectHolder = NodeObjectHolderFactory.Instance.GetOrCreateNodeObjectHolderForNodeObject(nodeContentObject.NodeObject);
        }

        /// <summary>
        /// The holder this one is shown under, or null at the top level.
        /// </summary>
        public IBaseNodeContentObjectHolder Parent { get; }

        /// <inheritdoc/>
        public INodeContentObject NodeContentObject { get; }

        /// <inheritdoc/>
        public INodeObjectHolder NodeObjectHolder { get; }

        /// <summary>
        /// The description of the content object.
        /// </summary>
        public string Description => (NodeContentObject as ObjectModel)?["Description"]?.DisplayValue;

        /// <inheritdoc/>
        public int Depth => Parent == null ? 0 : Parent.Depth + 1;

        /// <summary>
        /// Only a top level content object was added by itself, so only it can be deleted.
        /// </summary>
        public bool CanBeDeleted => Parent == null;

        /// <summary>
        /// Opens the answer set of the questionnaire, a new one when none is answered yet; a
        /// content object without a questionnaire does nothing.
        /// </summary>
        public virtual async Task ExecuteNodeContentObjectClicked(ObservableCollection<IBaseNodeContentObjectHolder> nodeContentObjects)
        {
            if (NodeContentObject.Questionnaire == null || NodeContentObject.Questionnaire.ObjectId.IsVoid)
            {
                return;
            }

            if (NodeContentObject.AnswerSet != null && !NodeContentObject.AnswerSet.ObjectId.IsVoid)
            {
                await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetAsync", NodeContentObject.AnswerSet.ObjectId, true);
            }
            else
            {
                await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/AddAnswerSet", NodeContentObject.Questionnaire.ObjectId, NodeContentObject.LinkedObjectForQuestionnaire.ObjectId, true);
            }
        }
    }
}
