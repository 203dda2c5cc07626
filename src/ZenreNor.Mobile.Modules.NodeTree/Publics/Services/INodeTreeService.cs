using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Services
{
    /// <summary>
    /// Reads node content objects for the node tree.
    /// </summary>
    public interface INodeTreeService
    {
        /// <summary>
        /// Reads the node content object of the given type for a context.
        /// </summary>
        Task<INodeContentObject> RetrieveNodeContentObjectAsync(IObjectModel currentContext, string objectType);
    }
}
