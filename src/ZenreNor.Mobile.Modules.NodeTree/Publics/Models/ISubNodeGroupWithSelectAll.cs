namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A selectable group sub node, which selects all its sub nodes.
    /// </summary>
    public interface ISubNodeGroupWithSelectAll : IBaseSubNodeGroup
    {
    }
}
