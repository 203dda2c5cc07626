using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A test of a lab order, with the questionnaire it may ask.
    /// </summary>
    public interface ILabOrderTest : INodeObject
    {
    }
}
