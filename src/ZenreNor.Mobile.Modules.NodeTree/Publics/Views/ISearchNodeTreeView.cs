using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Views
{
    /// <summary>
    /// The search in the node tree.
    /// </summary>
    public interface ISearchNodeTreeView : IView
    {
    }
}
