using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// The object (lab order, function request) whose nodes the tree edits.
    /// </summary>
    public interface INodeTreeContextObject : IObjectModel
    {
    }
}
