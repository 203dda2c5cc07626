using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Views
{
    /// <summary>
    /// The node tree.
    /// </summary>
    public interface INodeTreeView : IView
    {
    }
}
