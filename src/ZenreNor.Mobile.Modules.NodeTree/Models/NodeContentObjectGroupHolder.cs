using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// Shows a node content object with children; a tap opens or closes it, showing its children
    /// right below it in the list.
    /// </summary>
    internal class NodeContentObjectGroupHolder : NodeContentObjectHolder, INodeContentObjectGroupHolder
    {
        private List<IBaseNodeContentObjectHolder> _children;

        /// <summary>
        /// Creates a holder for a node content object with children under an optional parent holder.
        /// </summary>
        public NodeContentObjectGroupHolder(INodeContentObject nodeContentObject, IBaseNodeContentObjectHolder parent = null) : base(nodeContentObject, parent)
        {
        }

        /// <inheritdoc/>
        public bool IsOpened { get; set; }

        /// <inheritdoc/>
        public IEnumerable<IBaseNodeContentObjectHolder> Children => _children ?? (_children = NodeContentObject.Children
            .Select(child => NodeContentObjectHolderFactory.GetNodeContentObjectHolderForNodeContentObject(child, this))
            .ToList());

        /// <summary>
        /// Opening inserts the children after the holder; closing takes them, and the children of
        /// opened children, out of the list again.
        /// </summary>
        public override Task ExecuteNodeContentObjectClicked(ObservableCollection<IBaseNodeContentObjectHolder> nodeContentObjects)
        {
            if (IsOpened)
            {
                Close(nodeContentObjects);
            }
            else
            {
                int index = nodeContentObjects.IndexOf(this);
                foreach (IBaseNodeContentObjectHolder child in Children)
                {
                    nodeContentObjects.Insert(++index, child);
                }

                IsOpened = true;
            }

            return Task.CompletedTask;
        }

        private void Close(ObservableCollection<IBaseNodeContentObjectHolder> nodeContentObjects)
        {
            foreach (IBaseNodeContentObjectHolder child in Children)
            {
                if (child is NodeContentObjectGroupHolder childGroup && childGroup.IsOpened)
                {
                    childGroup.Close(nodeContentObjects);
                }

                nodeContentObjects.Remove(child);
            }

            IsOpened = false;
        }
    }
}
