namespace ZenreNor.Mobile.Modules.NodeTree.Publics.Models
{
    /// <summary>
    /// A sub node that is not a group.
    /// </summary>
    public interface ISubNode : IBaseSubNode
    {
    }
}
