using System.Collections.Generic;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Views;
using ZenreNor.Mobile.Modules.NodeTree.ViewModels;

namespace ZenreNor.Mobile.Modules.NodeTree.Controllers
{
    /// <summary>
    /// Shows the node tree of a filter object (a lab order or a function request), the nodes
    /// selected in it and the search for nodes.
    /// </summary>
    public class NodeTreeController : ActionController
    {
        /// <summary>
        /// The node tree of a filter object.
        /// </summary>
        public ViewResult NodeTreeView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder)
        {
            return new ViewResult<INodeTreeView>(() => new NodeTreeViewModel(filterObject, nodeServiceCallersHolder));
        }

        /// <summary>
        /// Shows the node tree in a modal window; the result tells whether the user confirmed it.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<bool> ShowNodeTreeView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder)
        {
            return new ShowViewResult<bool>(Name + "/" + nameof(NodeTreeView), filterObject, nodeServiceCallersHolder);
        }

        /// <summary>
        /// The nodes selected for a filter object.
        /// </summary>
        public ViewResult NodeTreeSelectedNodesView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder, List<INodeContentObject> initialNodeContentObjects)
        {
            return new ViewResult<INodeTreeSelectedNodesView>(() => new NodeTreeSelectedNodesViewModel(filterObject, nodeServiceCallersHolder, initialNodeContentObjects));
        }

        /// <summary>
        /// Shows the selected nodes in a modal window; the result tells whether the user confirmed
        /// them or deleted any.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<INodeTreeSelectedNodesResult> ShowNodeTreeSelectedNodesView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder, List<INodeContentObject> initialNodeContentObjects)
        {
            return new ShowViewResult<INodeTreeSelectedNodesResult>(Name + "/" + nameof(NodeTreeSelectedNodesView), filterObject, nodeServiceCallersHolder, initialNodeContentObjects);
        }

        /// <summary>
        /// The search for nodes of a filter object.
        /// </summary>
        public ViewResult SearchNodeTreeView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder)
        {
            return new ViewResult<ISearchNodeTreeView>(() => new SearchNodeTreeViewModel(filterObject, nodeServiceCallersHolder));
        }

        /// <summary>
        /// Shows the search in a modal window; the result is the node picked, or null.
        /// </summary>
        [ShowView(Mode = ShowViewMode.Modal)]
        public ShowViewResult<INode> ShowSearchNodeTreeView(INodeTreeContextObject filterObject, INodeServiceCallersHolder nodeServiceCallersHolder)
        {
            return new ShowViewResult<INode>(Name + "/" + nameof(SearchNodeTreeView), filterObject, nodeServiceCallersHolder);
        }
    }
}
