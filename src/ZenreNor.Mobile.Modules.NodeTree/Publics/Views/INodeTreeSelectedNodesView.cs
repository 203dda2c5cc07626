using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Views
{
    /// <summary>
    /// The nodes selected in the node tree.
    /// </summary>
    public interface INodeTreeSelectedNodesView : IView
    {
    }
}
