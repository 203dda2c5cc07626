using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A test in the node tree of a lab order.
    /// </summary>
    public interface ILabTest : INodeContentObject
    {
    }
}
