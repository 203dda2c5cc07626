namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A group sub node that cannot be selected itself.
    /// </summary>
    public interface ISubNodeGroupWithoutSelectAll : IBaseSubNodeGroup
    {
    }
}
