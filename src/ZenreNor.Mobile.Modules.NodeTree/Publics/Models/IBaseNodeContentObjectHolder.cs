using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// Shows a node content object in the list of selected nodes.
    /// </summary>
    public interface IBaseNodeContentObjectHolder
    {
        /// <summary>
        /// The node content object.
        /// </summary>
        INodeContentObject NodeContentObject { get; }

        /// <summary>
        /// The holder of the sub nodes for the content object's node object.
        /// </summary>
        INodeObjectHolder NodeObjectHolder { get; }

        /// <summary>
        /// The depth of the holder in the list.
        /// </summary>
        int Depth { get; }

        /// <summary>
        /// Whether the content object can be deleted.
        /// </summary>
        bool CanBeDeleted { get; }

        /// <summary>
        /// Handles a tap on the holder in the given list.
        /// </summary>
        Task ExecuteNodeContentObjectClicked(ObservableCollection<IBaseNodeContentObjectHolder> nodeContentObjects);
    }
}
