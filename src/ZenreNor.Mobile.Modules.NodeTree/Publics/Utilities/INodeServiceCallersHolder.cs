using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Utilities
{
    /// <summary>
    /// Supplies the node tree with the service callers of its filter object.
    /// </summary>
    public interface INodeServiceCallersHolder
    {
        /// <summary>
        /// Gets the node content objects of a filter object.
        /// </summary>
        Func<HiXObjectReference, IServiceCaller<IEnumerable<IObjectModel>>> GetNodeContentObjectsServiceCallerFunc { get; }

        /// <summary>
        /// Gets the top nodes for a filter object.
        /// </summary>
        Func<HiXObjectReference, IServiceCaller<IEnumerable<ITopNode>>> GetTopNodesForFilterObjectServiceCallerFunc { get; }

        /// <summary>
        /// Gets the nodes under a node for a filter object.
        /// </summary>
        Func<HiXObjectReference, HiXObjectReference, IServiceCaller<IEnumerable<INode>>> GetNodesForNodeForForFilterObjectServiceCallerFunc { get; }

        /// <summary>
        /// Adds a node object to a filter object.
        /// </summary>
        Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> AddNodeObjectToFilterObjectServiceCallerFunc { get; }

        /// <summary>
        /// Deletes a node object from a filter object.
        /// </summary>
        Func<HiXObjectReference, HiXObjectReference, IServiceCaller<bool>> DeleteNodeObjectFromFilterObjectServiceCallerFunc { get; }

        /// <summary>
        /// Searches the nodes for a filter object.
        /// </summary>
        Func<HiXObjectReference, string, IPager<IEnumerable<INode>>> GetSearchNodesForContextObjectServiceCallerFunc { get; }
    }
}
