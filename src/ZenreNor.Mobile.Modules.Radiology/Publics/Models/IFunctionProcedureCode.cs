using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A procedure code of a function request, shown as a node in the node tree.
    /// </summary>
    public interface IFunctionProcedureCode : INodeObject
    {
    }
}
