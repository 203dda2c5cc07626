using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// An object that can be picked in the consult navigation tree.
    /// </summary>
    public interface INodeObject : IObjectModel
    {
        /// <summary>
        /// How the node's library setting is mapped.
        /// </summary>
        ILibrarySettingMappingType MappingType { get; }

        /// <summary>
        /// The navigation node of the object.
        /// </summary>
        INavigationNode NavigationNode { get; }
    }
}
